/*
 * Maps one board's ratio, clock and voltage settings to slider positions. Each setting has a vt
 * value list, and most also have an index-aligned list of register codes. getVol reads the current
 * setting from SMBus, the isl95858 helper, a BIOS setting or Super I/O sensors, caches it and
 * finds its position; setVol writes the code or value at a chosen position; getVolDefault,
 * IsWarningLevel and getWarningLevel look up positions in the same lists. SystemInfor serves as
 * the feature gate: an empty label for a key disables the read, write or table build guarded by
 * it. Table values are divided by 100000 on the way out, so 120000 is reported as 1.2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using System.Management;
using CommandCenter.Class;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Every public entry point takes an int key from the nested enums below or from
    /// Mainboard.SYSTEMINFOR. A key with no matching case returns 0 from getVol, -1 from
    /// getVolDefault, false from IsWarningLevel and an empty string from SystemInfor, and
    /// getWarningLevel leaves its ref arguments as passed.
    /// </summary>
    internal class MS7970_2 : Mainboard
    {
        /// <summary>
        /// Slave and port pairs here equal the literals that getVol and setVol pass to ByteRead and
        /// ByteWrite; for example VOL2 is 0x20 with port 0x1, the pair used for the VCORE_OFFSET
        /// key. Slave 0x80 with ports 0 and 1 equals the isl95858 calls for VCORE and
        /// GT_OC_VOLTAGE. The methods repeat these numbers as literals, so the two must be kept in
        /// step by hand. Repeated values such as the two 0x20 members are legal in a C# enum.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS//SMBUS
        {
            //Clock Generator
            CLOCK_GEN = 0xD2,

            //Vol: note that,1=0x80,for Core Vol/ CPU Vcore Offset/CPU Icc Loadline
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x1,
            
            //RefVol1-VOL8,note that,1=0x80,for DRAM Vol
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3, //VOL2
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1, //VOL5
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2, //VOL6
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1, //VOL7
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x1, //VOL8
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x3, //VOL9
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2, //VOL10
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3, //VOL11
            
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Upper limits use the same units as the vt tables, so 136000 reads back as 1.36 from
        /// getVol. getWarningLevel casts them to long and takes the table entry that sorts first by
        /// GetVoltageDiscount against the limit. IsWarningLevel repeats the same numbers as
        /// literals, so a change here must be copied there.
        /// </summary>
        private enum VOLTAGE_THRESHOLD                          //Upper is the max value,Lower is the min value
        {
            /// <summary>
            /// FSB limits are compared with vt.FSB entries as plain numbers; values from 97 to 103
            /// inclusive raise no warning.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 136000,//core
            Vol1_Lower = 0,
            Vol2_Upper = 121000,//SA
            Vol2_Lower = 0,
            Vol3_Upper = 116000,//IO
            Vol3_Lower = 0,
            Vol4_Upper = 131000,//PLL_OC
            Vol4_Lower = 0,
            Vol5_Upper = 131000,//MC
            Vol5_Lower = 0,
            Vol6_Upper = 141000,//DRAM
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
            /// Offset tables hold i * 100, so the limits 5000, 10000 and 20000 fall at positions
            /// 50, 100 and 200.
            /// </summary>
            VolOffset1_Upper = 5000,//core
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,//SA
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,//IO
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,//PLL_OC
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,//MC
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,//DRAM
            VolOffset6_Lower = 0
        }

        /// <summary>
        /// Sets up the INI reader and the isl95858 probe that getVol and setVol consult, then
        /// passes each index to buildTable.
        /// </summary>
        public MS7970_2()
        {
            // The INI file holds the VOL/CPU and VOL/GPU "on" flags. setVol writes them, and
            // getVol reads them to decide whether to parse the BIOS setting or call getVCoreOffset
            // and getGTOffset instead.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // The result is probed once. For VCORE and GT_OC_VOLTAGE it selects between the
            // isl95858 register path and the BIOS/INI path in getVol, and it decides whether
            // setVol records the INI flags.
            bSupportISL = isl95858.CheckSupport(0x80, 0);
            // Indexes 0 through 27 go to buildTable through Parallel.For, so the calls can run in
            // any order and at the same time. buildTable acts only on keys that match one of its
            // cases.
            Parallel.For(0, 28, new Action<int>(delegate(int i)
            {
                // Each index is logged as a Mainboard.SYSTEMINFOR name; an index with no named
                // member is printed as its number.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i)), false);
                buildTable(i);
            }));

        }

        /// <summary>
        /// With bHWAction false nothing is read: pos1 stays 0 and the last cached m_ value is
        /// returned. With it true and the gating SystemInfor label non-empty, the current value is
        /// fetched, looked up in the matching vt list and cached, and pos1 receives its index,
        /// which is -1 when IndexOf finds no match. Every case returns through one division by
        /// 100000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fRet = 0;
            Byte svid = 0;
            // csTCC, csValue and bFind only receive GetBIOSC's outputs in the VCORE and
            // GT_OC_VOLTAGE cases.
            List<string> csTCC = new List<string>();
            String csValue = "";
            Boolean bFind = false;
            // pos1 starts at 0 so that a skipped read reports the first table position.
            pos1 = 0;

            switch (Vol)
            {
                case (int)CPU_VOLTAGE.RING_RATIO:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.RING_RATIO, 0) != "")
                        {
                            float tmpMutilper = getRingsetMutilper(true);
                            //Refer to E3-16-05 // if the ratio keeps the original value => Default Setting , value = -1
                            float val = (tmpMutilper == 0 || tmpMutilper == 83) ? -1 : tmpMutilper;
                            // For this key fRet carries the position, not the ratio, so the caller
                            // receives pos1 / 100000. IndexOf gives -1 when the ratio is not in
                            // vt.RingRatio.
                            pos1 = vt.RingRatio.IndexOf(val);
                        }
                    }
                    fRet = pos1;
                    break;
                case (int)CPU_VOLTAGE.VCORE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET, 0) != "")
                        {
                            // On the isl95858 path the register value must equal a Vol1 entry
                            // exactly; otherwise pos1 is -1 and m_Vol1 keeps the raw reading.
                            if (bSupportISL == true)
                            {
                                m_Vol1 = isl95858.getVolReg(0x80, 0);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // After setVol has stored VOL/CPU=on, the BIOS setting is skipped
                                // and getVCoreOffset supplies the value.
                                if (read_INI.IniReadValue("VOL", "CPU").Equals("on") != true)
                                {
                                    // GetBIOSC sets bFind when the named setting exists. The name
                                    // is passed with its trailing space, and the returned text may
                                    // still fail to parse, which the try block covers.
                                    csValue = Class_MSIBIOSDataService.GetBIOSC(ref csTCC, "CPU Core Voltage ", "Overclocking", ref bFind, "false", "", 1);
                                    if (bFind == true)
                                    {
                                        // bFind is true , but the output value is null to parser the Voltage then output the default .
                                        try
                                        {
                                            // A parsed value is scaled by 100 into table units:
                                            // text that parses to 1250 gives 125000, which getVol
                                            // returns as 1.25. A parse of zero or less, or any
                                            // exception while parsing, falls back to
                                            // getVCoreOffset.
                                            int newVolt = (int)Class_LogMessage.StringToInt(csValue);
                                            m_Vol1 = ((newVolt > 0) ?  (newVolt * 100) : (getVCoreOffset())) ;
                                        }catch(Exception e){
                                            //Lack the parse Voltage
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                                //mV
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    fRet = m_Vol1;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE, 0) != "")
                        {
                            // A raw 0 from slave 0x20, port 0x01 is looked up as 0x80, the Vol2
                            // code for 105000. setVol writes code 0x80 back as 0, so reads and
                            // writes mirror each other.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            if (svid == 0)
                            {
                                svid = 0x80;//no offset value
                            }
                            // A code missing from Vol2ToSMBVal gives pos1 = -1 and leaves m_Vol2
                            // unchanged, so the previous cached value is returned; the SMBus cases
                            // below follow the same rule.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fRet = m_Vol2;
                    break;

                case (int)CPU_VOLTAGE.VCORE_ICC:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_ICC_LOADLINE, 0) != "")
                        {
                            // Here the mapping runs the other way: a raw 0x80 is looked up as 0,
                            // the first code of the second Vol3 run (95000).
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            if (svid == 0x80)
                            {
                                svid = 0x00;
                            }//no offset value
                            pos1 = vt.Vol3ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fRet = m_Vol3;
                    break;

                case (int)CPU_VOLTAGE.SA_VOLTAGE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_IO_VOLTAGE, 0) != "")
                        {
                            // Slave 0x2A, port 0x02; a raw 0x80 becomes 0, which is 100000 in
                            // Vol4.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                            if (svid == 0x80)
                            {
                                svid = 0x00;
                            }//no offset value
                            pos1 = vt.Vol4ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fRet = m_Vol4;
                    break;

                case (int)CPU_VOLTAGE.IO_VOLTAGE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PLL_OC_VOLTAGE, 0) != "")
                        {
                            // Slave 0x26, port 0x03; a raw 0x80 becomes 0, which is 120000 in
                            // Vol5.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (svid == 0x80)
                            {
                                svid = 0x00;
                            }//no offset value
                            pos1 = vt.Vol5ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fRet = m_Vol5;
                    break;

                case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        {
                            // Slave 0x26, port 0x01; a raw 0 becomes 0x80, which is 120000 in
                            // Vol6. buildRefVolTable2 and the stepping in setVol both rely on this
                            // read.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (svid == 0x00)
                            {
                                svid = 0x80;
                            }//no offset value
                            pos1 = vt.Vol6ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    fRet = m_Vol6;
                    break;

                case (int)CPU_VOLTAGE.VCCPLL:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCPLL, 0) != "")
                        {
                            // Slave 0x28, port 0x03; a raw 0x80 becomes 0, which is 250000 in
                            // DDRRef.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));

                            if (svid == 0x80) { svid = 0x00; }//no offset value
                            pos1 = vt.DDRRefToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fRet = m_RefVol1;
                    break;

                case (int)CPU_VOLTAGE.GT_VOLTAGE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VOLTAGE, 0) != "")
                        {
                            // Slave 0x28, port 0x01; a raw 0 becomes 0x80, the L2 code in DDRRef2.
                            // Its value is half the Vol6 reading taken when buildRefVolTable2 last
                            // ran.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (svid == 0x00)
                            {
                                svid = 0x80;
                            }//no offset value
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    fRet = m_RefVol2;
                    break;

                case (int)CPU_VOLTAGE.VCCSA:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCSA, 0) != "")
                        {
                            // Slave 0x28, port 0x02. This key reads the DDRRef2 lists it shares
                            // with GT_VOLTAGE but caches into m_RefVol3.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (svid == 0x00)
                            {
                                svid = 0x80;
                            }//no offset value
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    fRet = m_RefVol3;
                    break;

                case (int)CPU_VOLTAGE.VCCVT:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCVT, 0) != "")
                        {
                            // Slave 0x2A, port 0x01; a raw 0x80 becomes 0, which is 100000 in
                            // DDRRef4.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                            if (svid == 0x80)
                            {
                                svid = 0x00;
                            }//no offset value

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    fRet = m_RefVol4;
                    break;

                case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_OC_VOLTAGE, 0) != "")
                        {
                            // Port 1 of the isl95858 helper; as with VCORE, only an exact DDRRef5
                            // match gives a position other than -1.
                            if (bSupportISL == true)
                            {
                                m_RefVol5 = isl95858.getVolReg(0x80, 1);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                // VOL/GPU works like VOL/CPU above, but setVol writes it only on
                                // the non-isl95858 path.
                                if (read_INI.IniReadValue("VOL", "GPU").Equals("on") != true)
                                {
                                    csValue = Class_MSIBIOSDataService.GetBIOSC(ref csTCC, "CPU GT Voltage ", "Overclocking", ref bFind, "false", "", 1);
                                    if (bFind == true)
                                    {
                                        // bFind is true , but the output value is null to parser the Voltage then output the default .
                                        try
                                        {
                                            int newVolt = (int)Class_LogMessage.StringToInt(csValue);
                                            // Same scaling as the VCORE branch: a parse of 1000
                                            // gives 100000.
                                            m_RefVol5 = ((newVolt > 0) ? (newVolt * 100) : (getGTOffset()));
                                        }
                                        catch (Exception e)
                                        {
                                            //Lack the parse Voltage
                                            m_RefVol5 = getGTOffset();
                                        }
                                    }
                                    else
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                                //mV
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            }
                        }
                    }
                    fRet = m_RefVol5;
                    break;

                case (int)CPU_VOLTAGE.VCCPLL_OC:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCPLL_OC, 0) != "")
                        {
                            // Slave 0x2A, port 0x03; a raw 0x80 becomes 0, which is 100000 in
                            // DDRRef6.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                            if (svid == 0x80)
                            {
                                svid = 0x00;
                            }// no offset value
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fRet = m_RefVol6;
                    break;

                case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_ICC_LOADLINE, 0) != "")
                        {
                            // Slave 0x26, port 0x02; a raw 0x80 becomes 0, which is 100000 in
                            // DDRRef7.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (svid == 0x80)
                            {
                                svid = 0x00;
                            }//no offset value
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    fRet = m_RefVol7;
                    break;

                case (int)CPU_VOLTAGE.PCH_CORE:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_CORE, 0) != "")
                        {
                            // Slave 0x20, port 0x03; a raw 0x80 becomes 0, which is 100000 in
                            // DDRRef8.
                            svid = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                            if (svid == 0x80) { svid = 0x00; }//no offset value
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(svid);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    fRet = m_RefVol8;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET1, 0) != "")
                        {
                            // The getVolOffset argument does not follow the key number: OFFSET2
                            // reads 2 and OFFSET3 reads 1. setVol uses the same mapping, so the
                            // two must change together.
                            m_VolOffset1 = getVolOffset(0);
                            // pos1 is -1 unless the offset is a multiple of 100 from 0 to 99000,
                            // the range of the offset tables.
                            pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                        }
                    }
                    fRet = m_VolOffset1;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET2:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET2, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                        }
                    }
                    fRet = m_VolOffset2;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET3:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET3, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                        }
                    }
                    fRet = m_VolOffset3;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET4:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET4, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                        }
                    }
                    fRet = m_VolOffset4;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET5:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET5, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                        }
                    }
                    fRet = m_VolOffset5;
                    break;

                case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET6, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                        }
                    }
                    fRet = m_VolOffset6;
                    break;

                case (int)HWMONITOR_VOLTAGE.CPU_VCORE:
                    
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HWMONITOR_CPU_VCORE, 0) != "")
                        {
                            // Super I/O register 0x8B is read once here, with none of the retries
                            // used by the other monitor cases.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    // Monitor readings are multiplied by 100, so the final division leaves the
                    // reading divided by 1000; a reading of 1200 returns 1.2.
                    fRet = m_HWVol1 * 100;
                    break;

                case (int)HWMONITOR_VOLTAGE.DIMM_1_2:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HWMONITOR_DIMM_1_2, 0) != "")
                        {
                            // The read repeats while the result is not positive, for at most seven
                            // reads: iI counts 0 to 6, and the break follows the read at 6. A
                            // value still not positive after that is returned as it is.
                            int iI = 0;
                            do
                            {
                                // The register reading is doubled before it is cached; the 3VDUAL
                                // case doubles its reading the same way.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (iI > 5)
                                {
                                    break;
                                }
                                iI++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    fRet = m_HWVol2 * 100;
                    break;

                case (int)HWMONITOR_VOLTAGE.VCCIO_1_05:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HWMONITOR_VCCIO_1_05, 0) != "")
                        {
                            int iI = 0;
                            do
                            {
                                // Register 0x86 is also read by the VTT_1_05 and CPU_GT cases,
                                // each caching into its own field.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iI > 5)
                                {
                                    break;
                                }
                                iI++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    fRet = m_HWVol3 * 100;
                    break;

                case (int)HWMONITOR_VOLTAGE.VCCSA_1_05:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HWMONITOR_VCCSA_1_05, 0) != "")
                        {
                            int iI = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (iI > 5)
                                {
                                    break;
                                }
                                iI++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    fRet = m_HWVol4 * 100;
                    break;

                case (int)HWMONITOR_VOLTAGE._3VDUAL:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HWMONITOR_3VDUAL, 0) != "")
                        {
                            int iI = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (iI > 5)
                                {
                                    break;
                                }
                                iI++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    fRet = m_HWVol5 * 100;
                    break;

                case (int)HWMONITOR_VOLTAGE.VTT_1_05:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HWMONITOR_VTT_1_05, 0) != "")
                        {
                            int iI = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iI > 5)
                                {
                                    break;
                                }
                                iI++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    fRet = m_HWVol6 * 100;
                    break;

                case (int)HWMONITOR_VOLTAGE.CPU_GT:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)HWMONITOR_VOLTAGE.CPU_GT, 0) != "")
                        {
                            int iI = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iI > 5)
                                {
                                    break;
                                }
                                iI++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    fRet = m_HWVol7 * 100;
                    break;
            }
            // All cases meet at this division, so table values, BIOS-derived values and scaled
            // monitor readings share one unit; 95000 becomes 0.95.
            float ret = fRet / 100000;//in unit mV/1000
            return ret;
        }

        /// <summary>
        /// Returns the slider position of the default setting as a double, or -1 when the key has
        /// no case or the value is not in its list. Most SMBus keys look up the code that getVol
        /// uses for a raw "no offset" reading, which is the first code of the second run in that
        /// table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double positon = (double)(-1);
           
           switch (Vol)
           {
               case (int)CPU_VOLTAGE.RING_RATIO:
                   float RingMutilper = 0;
                   // A default ratio of 0 or 83 maps to position 0, matching getVol's use of -1
                   // for those two values. Other ratios are truncated to whole numbers before the
                   // lookup, so 42.5 is looked up as 42.
                   RingMutilper = getDefaultRingMutilper();

                   if (((int)RingMutilper == 0) || ((int)RingMutilper == 83))
                   {
                       positon = 0;
                   }
                   else
                   {
                       positon = (double)vt.RingRatio.IndexOf((float)(int)RingMutilper);
                   }
                   break;
                
               case (int)CPU_VOLTAGE.CPU_RATIO:
                   int maxRatio = 0;
                   int nonAES = 0;
                   // Only the first out value of getCPUMaxMinNonTurboRatio is used; its position
                   // in vt.Multiplier is the default CPU ratio.
                   Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref nonAES);
                   positon = (double)vt.Multiplier.IndexOf((float)maxRatio);
                   break;

               case (int)CPU_VOLTAGE.GT_RATIO:
                   if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_RATIO, 0) != "")
                   {
                       Int32 defaultRatio = 0;
                       // The default GT ratio comes from a memory read at a fixed address and must
                       // appear in vt.GPURatio as an int; otherwise the position is -1.
                       defaultRatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                       positon = (double)Convert.ToDouble(vt.GPURatio.IndexOf((int)defaultRatio));
                   }
                   break;
               
               case (int)CPU_VOLTAGE.VCORE:
                   // buildVolTable1 always puts -1 first, so once Vol1 is built the default
                   // becomes -1 at index 0, and 120000 is looked up only if that first entry is
                   // not negative. Vol1 must hold at least one entry, or the [0] access throws.
                   long Voltage = 120000;
                   if (vt.Vol1[0] < 0)//if mutil is default , no need to adjust voltage
                   {
                       Voltage = -1;
                   }
                   positon = (double)vt.Vol1.IndexOf(Voltage);
                   break;

               case (int)CPU_VOLTAGE.VCORE_OFFSET:
                   // Vol2ToSMBVal lists codes 45 down to 1 first, so 0x80 sits at index 45, whose
                   // Vol2 value is 105000.
                   positon = (double)vt.Vol2ToSMBVal.IndexOf(0x80);
                   break;

               case (int)CPU_VOLTAGE.VCORE_ICC:
                   // Codes 163 down to 129 fill indexes 0 to 34, so code 0 is at index 35 (95000).
                   positon = (double)vt.Vol3ToSMBVal.IndexOf(0x00);
                   break;

               case (int)CPU_VOLTAGE.SA_VOLTAGE:
                   // Code 0 follows the 40 codes from 168 to 129, giving index 40 (100000).
                   positon = (double)vt.Vol4ToSMBVal.IndexOf(0x00);
                   break;

               case (int)CPU_VOLTAGE.IO_VOLTAGE:
                   // Index 60 (120000), after the 60 codes from 188 to 129.
                   positon = (double)vt.Vol5ToSMBVal.IndexOf(0x00);
                   break;

               case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                   // Index 60 (120000), after codes 60 down to 1.
                   positon = (double)vt.Vol6ToSMBVal.IndexOf(0x80);
                   break;

               case (int)CPU_VOLTAGE.VCCPLL:
                   // Index 126 (250000), after the 126 codes from 254 to 129.
                   positon = (double)vt.DDRRefToSMBVal.IndexOf(0x00);
                   break;
               case (int)CPU_VOLTAGE.GT_VOLTAGE:
               case (int)CPU_VOLTAGE.VCCSA:
                   // Both keys share DDRRef2, where 0x80 is L2, the first code after the run that
                   // buildRefVolTable2 counts down to 1.
                   positon = (double)vt.DDRRef2ToSMBVal.IndexOf(0x80);
                   break;
               case (int)CPU_VOLTAGE.VCCVT:
                   // Index 40 (100000). VCCPLL_OC, GT_ICC_LOADLINE and PCH_CORE use tables of the
                   // same shape and land on the same index.
                   positon = (double)vt.DDRRef4ToSMBVal.IndexOf(0x00);
                   break;
               case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                   // Same rule as VCORE: buildRefVolTable5 starts DDRRef5 with -1, so a built
                   // table gives index 0.
                   long GTvoltage = 100000;
                   if (vt.DDRRef5[0] < 0)
                   {
                       GTvoltage = -1;
                   }
                   positon = (double)vt.DDRRef5.IndexOf(GTvoltage);
                   break;
               case (int)CPU_VOLTAGE.VCCPLL_OC:
                   positon = (double)vt.DDRRef6ToSMBVal.IndexOf(0x00);
                   break;
               case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                   positon = (double)vt.DDRRef7ToSMBVal.IndexOf(0x00);
                   break;
               case (int)CPU_VOLTAGE.PCH_CORE:
                   positon = (double)vt.DDRRef8ToSMBVal.IndexOf(0x00);
                   break;

               case (int)CPU_VOLTAGE.VCORE_OFFSET1:
               case (int)CPU_VOLTAGE.VCORE_OFFSET2:
               case (int)CPU_VOLTAGE.VCORE_OFFSET3:
               case (int)CPU_VOLTAGE.VCORE_OFFSET4:
               case (int)CPU_VOLTAGE.VCORE_OFFSET5:
               case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                   // All six offset keys take their default from VolOffset2, where 0 is the first
                   // value. The result is 0 when that table is built and -1 when it is empty.
                   positon = (double)(vt.VolOffset2.IndexOf(0));
                   break;
           }
           return positon;
        }

        /// <summary>
        /// pos must be a valid index into the key's table, or the list indexer throws. The limits
        /// are literals that repeat VOLTAGE_THRESHOLD. For example VCORE warns from 136000 upward,
        /// which is index 153 of a Vol1 table built by buildVolTable1.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;
            switch (Vtype)
            {
                case (int)CPU_FEATURE.BCLK:
                    // BCLK warns only outside 97 to 103, so 97 and 103 themselves are not flagged.
                    if ((vt.FSB[pos] > 103) || (vt.FSB[pos] < 97)) warning = true;
                    break;
                case (int)CPU_VOLTAGE.VCORE:
                    if (vt.Vol1[pos] >= 136000) warning = true;
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET:
                    if (vt.Vol2[pos] >= 121000) warning = true;
       
                    break;
                case (int)CPU_VOLTAGE.VCORE_ICC:
                    if (vt.Vol3[pos] >= 116000) warning = true;

                    break;
                case (int)CPU_VOLTAGE.SA_VOLTAGE:
                    if (vt.Vol4[pos] >= 131000) warning = true;
     
                    break;
                case (int)CPU_VOLTAGE.IO_VOLTAGE:
                    if (vt.Vol5[pos] >= 131000) warning = true;
    
                    break;
                case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                    if (vt.Vol6[pos] >= 141000) warning = true;
     
                    break;
                case (int)CPU_VOLTAGE.VCCPLL:
                    if (vt.DDRRef[pos] >= 281000) warning = true;
    
                    break;
                case (int)CPU_VOLTAGE.GT_VOLTAGE:
                case (int)CPU_VOLTAGE.VCCSA:
                    // GT_VOLTAGE and VCCSA share DDRRef2. Its values depend on the Vol6 reading at
                    // build time, so the same pos can be judged differently after a rebuild.
                    if (vt.DDRRef2[pos] >= 81000) warning = true;
       
                    break;
                case (int)CPU_VOLTAGE.VCCVT:
                    if (vt.DDRRef4[pos] >= 131000) warning = true;
    
                    break;
                case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                    if (vt.DDRRef5[pos] >= 136000) warning = true;
     
                    break;
                case (int)CPU_VOLTAGE.VCCPLL_OC:
                    if (vt.DDRRef6[pos] >= 131000) warning = true;
    
                    break;
                case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                    if (vt.DDRRef7[pos] >= 121000) warning = true;
       
                    break;
                case (int)CPU_VOLTAGE.PCH_CORE:
                    if (vt.DDRRef8[pos] >= 131000) warning = true;
    
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET1:
                case (int)CPU_VOLTAGE.VCORE_OFFSET2:
                    // OFFSET1 and OFFSET2 both read VolOffset2; with entries of i * 100, positions
                    // 50 and above warn.
                    if (vt.VolOffset2[pos] >= 5000) warning = true;
          
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET3:
                    // Positions 100 and above (10000) warn.
                    if (vt.VolOffset3[pos] >= 10000) warning = true;
             
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET4:
                case (int)CPU_VOLTAGE.VCORE_OFFSET5:
                case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                    // OFFSET4 to OFFSET6 read VolOffset4; positions 200 and above (20000) warn.
                    if (vt.VolOffset4[pos] >= 20000) warning = true;

                    break;
            }
            return warning;
        }

        /// <summary>
        /// Sets the slider range shown without a warning: minIndex is the low end and maxIndex the
        /// entry matched to the upper limit. Voltage keys start at 0. They find the entry that
        /// sorts first by GetVoltageDiscount against the limit, cast it to int and search for it
        /// again to get its index.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sTemp;
            int index;

            switch (Vtype)
            {
                case (int)CPU_FEATURE.BCLK:
                    // If 97 or 103 is missing from vt.FSB, the range falls back to the first or
                    // last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)CPU_VOLTAGE.VCORE:
                    minIndex = 0;
                    sTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    index = (int)Convert.ToDouble(sTemp);
                    // When the entry is not found, voltage keys fall back to a max of 0, while the
                    // offset keys below fall back to the last index.
                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index) ;
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET:
                    minIndex = 0;
                    // The limit 121000 is a Vol2 entry at index 61: 105000 sits at index 45, plus
                    // 16 steps of 1000.
                    index = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(index) > -1)
                        maxIndex = vt.Vol2.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.VCORE_ICC:
                    minIndex = 0;
                    // 116000 is at index 56 of Vol3: 95000 at index 35, plus 21 steps.
                    index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index) > -1)
                        maxIndex = vt.Vol3.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.SA_VOLTAGE:
                    minIndex = 0;
                    // 131000 is at index 71 of Vol4: 100000 at index 40, plus 31 steps.
                    index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(index) > -1)
                        maxIndex = vt.Vol4.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.IO_VOLTAGE:
                    minIndex = 0;
                    // 131000 is at index 71 of Vol5: 120000 at index 60, plus 11 steps.
                    index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index) > -1)
                        maxIndex = vt.Vol5.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                    minIndex = 0;
                    // 141000 is at index 81 of Vol6, on either board variant, since both upper
                    // runs rise by 1000 from index 60.
                    index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index) > -1)
                        maxIndex = vt.Vol6.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.VCCPLL:
                    minIndex = 0;
                    // 281000 is at index 157 of DDRRef: 250000 at index 126, plus 31 steps.
                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.GT_VOLTAGE:
                case (int)CPU_VOLTAGE.VCCSA:
                        minIndex = 0;
                        // With a Vol6 reading of 120000 (so L = 60000), the upper run starts at
                        // index 96 in steps of 500, and 81000 lands at index 138.
                        index = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(index);
                        else
                            maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.VCCVT:
                    minIndex = 0;
                    // 131000 is at index 71 of DDRRef4, the same shape as Vol4.
                    index = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                    minIndex = 0;
                    // 136000 is at index 153 of DDRRef5, the same shape as Vol1.
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.VCCPLL_OC:
                    minIndex = 0;
                    index = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                    minIndex = 0;
                    index = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.PCH_CORE:
                    minIndex = 0;
                    index = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET1:
                case (int)CPU_VOLTAGE.VCORE_OFFSET2:
                    minIndex = 0;
                    // OFFSET1 and OFFSET2 use VolOffset1 here and VolOffset2 in IsWarningLevel.
                    // Both hold i * 100, so 5000 is index 50 in either.
                    index = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET3:
                    minIndex = 0;
                    // 10000 is at index 100.
                    index = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET4:
                case (int)CPU_VOLTAGE.VCORE_OFFSET5:
                case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                    minIndex = 0;
                    // 20000 is at index 200.
                    index = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();;
                    if (vt.VolOffset4.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    break;
            }
        }

        /// <summary>
        /// Appends -1, the entry getVolDefault picks as default, then 60000 to 155000 in steps of
        /// 500: 192 entries in all. The do-while stops only when iRange equals VCoreMax exactly, so
        /// the span must stay a multiple of 500.
        /// </summary>
        private void buildVolTable1()
        {
            long VCoreMin = 60000;      //(mv)
            long VCoreMax = 155000;     //(mv)

            long iRange;
            int i = 0;

            vt.Vol1.Add(-1);
            do
            {
                // 5 * 100 * i is the 500 step; i = 152 gives 136000.
                iRange = VCoreMin + 5 * 100 * i;
                vt.Vol1.Add(iRange);
                i++;
            } while (iRange != VCoreMax);


        }

        /// <summary>
        /// Builds two code runs in one pair of index-aligned lists. Codes 45 down to 1 give 60000
        /// to 104000, then codes 0x80 to 0xDF give 105000 to 200000: 141 entries rising by 1000.
        /// getVol and setVol rely on the two lists staying aligned.
        /// </summary>
        private void buildVolTable2() //VCore Offset Voltage(V),Unit=mV
        {
            //L1
            int L=45;
            for (; L >= 1; L--)
            {
                vt.Vol2ToSMBVal.Add( L);
                // (44000/-44) is -1000 in integer math, so code L gives 60000 + (45 - L) * 1000; L
                // = 30 gives 75000.
                vt.Vol2.Add((long)60000 + Math.Abs((L - (long)45) * (44000/-44)));
            }
            //L0
            L = 0x80;
            for(;L<=95+0x80;L++){
                vt.Vol2ToSMBVal.Add(L);
                // Code 0x80 + n gives 105000 + n * 1000, so 0x80 + 95 gives 200000.
                vt.Vol2.Add((long)105000 + Math.Abs((L - (long)0x80) * (95000/95)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000: 141
        /// entries. Code 0x80 is not in this list, and getVol looks a raw 0x80 up as 0.
        /// </summary>
        private void buildVolTable3()
        {
            //L1
            int K = 163;
            for (; K >= 129; K--)
            {
                vt.Vol3ToSMBVal.Add(K);
                vt.Vol3.Add((long)60000 + Math.Abs((K - (long)163) * (34000 / -34)));
            }
            //L0
            K = 0;
            for (; K <= 105; K++)
            {
                vt.Vol3ToSMBVal.Add(K);
                vt.Vol3.Add((long)95000 + Math.Abs((K - (long)0) * (105000 / 105)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000:
        /// 141 entries. buildRefVolTable4, 6, 7 and 8 build the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            //L1
            int K = 168;
            for (; K >= 129; K--)
            {
                vt.Vol4ToSMBVal.Add(K);
                vt.Vol4.Add((long)60000 + Math.Abs((K - (long)168) * (39000 / -39)));
            }
            //L0
            K = 0;
            for (; K <= 100; K++)
            {
                vt.Vol4ToSMBVal.Add(K);
                vt.Vol4.Add((long)100000 + Math.Abs((K - (long)0) * (100000 / 100)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000: 91
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            int K = 188;
            for (; K >= 129; K--)
            {
                vt.Vol5ToSMBVal.Add(K);
                vt.Vol5.Add((long)60000 + Math.Abs((K - (long)188) * (59000 / -59)));
            }
            //L0
            K = 0;
            for (; K <= 30; K++)
            {
                vt.Vol5ToSMBVal.Add(K);
                vt.Vol5.Add((long)120000 + Math.Abs((K - (long)0) * (30000 / 30)));
            }
        }

        /// <summary>
        /// The lower run is codes 60 down to 1 for 60000 to 119000. The upper run starts at code
        /// 0x80 (120000), and its end depends on sMB.
        /// </summary>
        private void buildVolTable6()
        {
            // If sMB contains "Z1", the upper run ends at code 228 and 220000; otherwise it ends
            // at code 168 and 160000. Either way each code adds 1000.
            long lowBoard = sMB.Contains("Z1") ? 228 : 168;
            long hightBoard = sMB.Contains("Z1") ? 220000 : 160000;
            int K = 60;
            for (; K >= 1; K--)
            {
                vt.Vol6ToSMBVal.Add(K);
                vt.Vol6.Add((long)60000 + Math.Abs((K - (long)60) * (59000 / -59)));
            }
            K = 0x80;
            for (; K <= lowBoard; K++)
            {
                vt.Vol6ToSMBVal.Add(K);
                // The product is formed before the division, so the step stays exact: for the Z1
                // case, K = 150 gives 120000 + 22 * 100000 / 100 = 142000.
                vt.Vol6.Add((long)120000 + Math.Abs((K -(long) 0x80) * (hightBoard - (long)120000) / (lowBoard - 0x80)));
            }
        }

        /// <summary>
        /// Codes 0 to 990 with values of code * 100 (0 to 99000): 991 entries.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1; IsWarningLevel and getVolDefault read this table
        /// for several offset keys.
        /// </summary>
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

        /// <summary>
        /// Fills the vt lists or fan lists for one key. Ratio tables are built only when empty, and
        /// voltage tables only when their SystemInfor gate is non-empty. The voltage builders
        /// append, and only buildRefVolTable2 clears first, so a second call for any other voltage
        /// key appends a second copy.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)CPU_VOLTAGE.GT_RATIO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)CPU_RATIO.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)CPU_RATIO.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)CPU_FEATURE.BCLK:
                    // vt.FSB is passed to BuildFSBTable with no empty check, unlike the ratio
                    // tables above.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)CPU_VOLTAGE.VCORE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET, 0) != "")
                        buildVolTable1();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE, 0) != "")
                        buildVolTable2();
                    break;
                case (int)CPU_VOLTAGE.VCORE_ICC:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_ICC_LOADLINE, 0) != "")
                        buildVolTable3();
                    break;
                case (int)CPU_VOLTAGE.SA_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_IO_VOLTAGE, 0) != "")
                        buildVolTable4();
                    break;
                case (int)CPU_VOLTAGE.IO_VOLTAGE:
                     if (SystemInfor((int)Mainboard.SYSTEMINFOR.PLL_OC_VOLTAGE, 0) != "")
                        buildVolTable5();
                    break;
                case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        buildVolTable6();
                    break;
                case (int)CPU_VOLTAGE.VCCPLL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCPLL, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)CPU_VOLTAGE.GT_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VOLTAGE, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)CPU_VOLTAGE.VCCSA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCSA, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)CPU_VOLTAGE.VCCVT:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCVT, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_OC_VOLTAGE, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)CPU_VOLTAGE.VCCPLL_OC:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCPLL_OC, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_ICC_LOADLINE, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)CPU_VOLTAGE.PCH_CORE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_CORE, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET6, 0) != "")
                        buildVolOffsetTable6();
                    break;

                
                case (int)Mainboard.SYSTEMINFOR.FAN_THRESHOLD:
                    String sT;
                    // Fifty entries, from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        sT = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(sT);
                    }
                    break;
                // Each of the two CPU fan keys appends the same four duty values to the one shared
                // csFanCtl list.
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_CPU_FAN1:
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_CPU_FAN2:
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
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000:
        /// 254 entries rising by 1000.
        /// </summary>
        private void buildRefVolTable() //VCCPLL(V),Unit=mV
        {
            //L0
            int K = 254;
            for (; K >= 129; K--)
            {
                vt.DDRRefToSMBVal.Add(K);
                vt.DDRRef.Add((long)124000 + Math.Abs((K - (long)254) * (125000 / -125)));
            }
            //L1
            K = 0;
            for (; K <= 127; K++)
            {
                vt.DDRRefToSMBVal.Add(K);
                vt.DDRRef.Add((long)250000 + Math.Abs(K * (127000 / 127)));
            }
        }

        /// <summary>
        /// Rebuilds DDRRef2 around the current Vol6 setting, using L, half the Vol6 value. Codes
        /// posL1 down to 1 rise in 500 steps from 12000 to L - 500, and codes 128 up to posL3 rise
        /// in 500 steps from L to 123500. Both lists are cleared first, so each call replaces the
        /// table.
        /// </summary>
        private void buildRefVolTable2()
        {
            int i=0;
            // If getVol skips its read, i stays 0 and L becomes Vol6[0] / 2, which is 30000 with a
            // built table. A code missing from Vol6 gives i = -1 and L = 60000.
            getVol((int)CPU_VOLTAGE.PLL_OC_VOLTAGE, ref i, true);
            // For example, a Vol6 reading of 120000 gives L = 60000, L1 = 59500 and L3 = 60000.
            long L = i >= 0 ? vt.Vol6[i] / 2:60000;
            long L0 = 0x01;
            long L1 = L - 500;
            long L2 = 128;
            long L3 = L;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With L1 = 59500, posL1 = 47500 / 500 + 1 = 96, so the first run holds codes 96 down
            // to 1.
            int posL1 = (int)((L1 - 12000) / 500) + 1;
            int k = posL1;
            vt.DDRRef2ToSMBVal.Add(k > 127 ? 127 : k);
            // Each value is 12000 + |(k - posL1) * (L1 - 12000) / (L0 - posL1)|. At k = 95 that is
            // 12000 + 47500 / 95 = 12500, and at k = 1 it reaches L1. Codes above 127 are clamped
            // to 127.
            vt.DDRRef2.Add(12000 + Math.Abs((k - posL1) * (L1 - 12000) / (L0 - posL1)));
            for(k=posL1-1;k>L0;k--)
            {
                vt.DDRRef2ToSMBVal.Add(k > 127 ? 127 : k);
                vt.DDRRef2.Add(12000 + Math.Abs((k - posL1) * (L1 - 12000) / (L0 - posL1)));
            }
            k=(int)L0;
            vt.DDRRef2ToSMBVal.Add(k > 127 ? 127 : k);
            vt.DDRRef2.Add(12000 + Math.Abs((k - posL1) * (L1 - 12000) / (L0 - posL1)));
 
            // With L3 = 60000, posL3 = 63500 / 500 + 128 = 255, so codes run from 128 to 255 and
            // values from 60000 to 123500 in 500 steps.
            int posL3 = (int)((123500- L3) / 500) + (int) L2;
            k = (int)L2;
            vt.DDRRef2ToSMBVal.Add(k > 254 ? 254 : k);
            vt.DDRRef2.Add(L3 + Math.Abs((k - L2) * (123500 - L3) / (posL3 - L2)));
            for (k = (int)L2 + 1; k < posL3; k++)
            {
                vt.DDRRef2ToSMBVal.Add(k > 254 ? 254 : k);
                vt.DDRRef2.Add(L3 + Math.Abs((k - L2) * (123500 - L3) / (posL3 - L2)));
            }
            k = posL3;
            // Codes above 254 are clamped. In the example, code 255 is stored as 254, so 254
            // appears twice, and IndexOf finds the first of them (123000).
            vt.DDRRef2ToSMBVal.Add(k > 254 ? 254 : k);
            vt.DDRRef2.Add(L3 + Math.Abs((k - L2) * (123500 - L3) / (posL3 - L2)));
            
        }

        /// <summary>
        /// A fixed layout of the shape buildRefVolTable2 gives for L = 60000. Codes 96 down to 1
        /// give 12000 to 59500, and codes 0x80 to 255 give 60000 to 123500, both in steps of 500,
        /// since 47500 / -95 is -500 and 63500 / 127 is 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            //L0
            int K = 96;
            for (; K >= 1; K--)
            {
                vt.DDRRef3ToSMBVal.Add(K);
                vt.DDRRef3.Add((long)12000 + Math.Abs((K - (long)96) * (47500 / -95)));
            }
            //L1
            K = 0x80;
            for (; K <= 255; K++)
            {
                vt.DDRRef3ToSMBVal.Add(K);
                vt.DDRRef3.Add((long)60000 + Math.Abs((K - (long)0x80) * (63500 / 127)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: 40 codes from 168 to 129 for 60000 to 99000, then 0 to
        /// 100 for 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            //L1
            int K = 168;
            for (; K >= 129; K--)
            {
                vt.DDRRef4ToSMBVal.Add(K);
                vt.DDRRef4.Add((long)60000 + Math.Abs((K - (long)168) * (39000 / -39)));
            }
            //L0
            K = 0;
            for (; K <= 100; K++)
            {
                vt.DDRRef4ToSMBVal.Add(K);
                vt.DDRRef4.Add((long)100000 + Math.Abs((K - (long)0) * (100000 / 100)));
            }
        }

        /// <summary>
        /// Same list as buildVolTable1: -1, then 60000 to 155000 in steps of 500, ending only on an
        /// exact hit of 155000.
        /// </summary>
        private void buildRefVolTable5()
        {
            long iRange;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                iRange = 60000 + 500 * i;
                vt.DDRRef5.Add(iRange);
                i++;
            } while (iRange != 155000);
        }

        private void buildRefVolTable6()
        {
            //L0
            int K = 168;
            for (; K >= 129; K--)
            {
                vt.DDRRef6ToSMBVal.Add(K);
                vt.DDRRef6.Add((long)60000 + Math.Abs((K - (long)168) * (39000 / -39)));
            }
            //L1
            K = 0;
            for (; K <= 100; K++)
            {
                vt.DDRRef6ToSMBVal.Add(K);
                vt.DDRRef6.Add((long)100000 + Math.Abs((K - (long)0) * (100000 / 100)));
            }
        }

        private void buildRefVolTable7()
        {
            //L0
            int K = 168;
            for (; K >= 129; K--)
            {
                vt.DDRRef7ToSMBVal.Add(K);
                vt.DDRRef7.Add((long)60000 + Math.Abs((K - (long)168) * (39000 / -39)));
            }
            //L1
            K = 0;
            for (; K <= 100; K++)
            {
                vt.DDRRef7ToSMBVal.Add(K);
                vt.DDRRef7.Add((long)100000 + Math.Abs((K - (long)0) * (100000 / 100)));
            }
        }

        private void buildRefVolTable8()
        {
            //L0
            int K = 168;
            for (; K >= 129; K--)
            {
                vt.DDRRef8ToSMBVal.Add(K);
                vt.DDRRef8.Add((long)60000 + Math.Abs((K - (long)168) * (39000 / -39)));
            }
            //L1
            K = 0;
            for (; K <= 100; K++)
            {
                vt.DDRRef8ToSMBVal.Add(K);
                vt.DDRRef8.Add((long)100000 + Math.Abs((K - (long)0) * (100000 / 100)));
            }
        }

        /// <summary>
        /// Applies the entry at pos for one key, so pos must index that key's table. SMBus keys
        /// write the matching code, with 0x80 sent as 0x00, which reverses getVol's read mapping.
        /// The other keys go through setRingMutilper, setVol1, setGTVol, setVolOffset or the
        /// isl95858 helper.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)CPU_VOLTAGE.RING_RATIO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RING_RATIO, 0) != "")
                    {
                        // The ratio entry is passed to setRingMutilper as it is; getVol maps a
                        // read-back of 0 or 83 to the -1 entry.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                
                case (int)CPU_VOLTAGE.VCORE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET, 0) != "")
                    {
                        if (bSupportISL == true)
                        {
                            // The isl95858 path writes the value to port 0 and leaves the INI flag
                            // untouched, so getVol keeps reading the register on this path.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {

                            // Without the helper, the same value goes to setVol1 and setRingVol.
                            // Setting VOL/CPU=on makes later getVol calls use getVCoreOffset
                            // instead of the BIOS setting.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");//no need to reload the ini file , only flag the action 
                        }
                    }
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET:
                    // Code 0x80 (105000) is sent as 0, the raw value that getVol turns back into
                    // 0x80.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCORE_ICC:
                    // The Vol3, Vol4, Vol5, DDRRef and DDRRef4/6/7/8 code lists hold no 0x80, so
                    // the conversion leaves these keys' codes as they are. It changes the code
                    // only for Vol2, Vol6 and DDRRef2.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_ICC_LOADLINE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.SA_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_IO_VOLTAGE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.IO_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PLL_OC_VOLTAGE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                    {
                        int old_dram=0;
                        // The starting position comes from a fresh hardware read of the same
                        // register, so the steps begin from the value the register holds.
                        getVol((int)CPU_VOLTAGE.PLL_OC_VOLTAGE, ref old_dram, true);
                        if (old_dram < 0) old_dram = pos;
                        // can't skip it direcetly , go one by one....
                        if (pos >= old_dram)
                        {
                            while (true)
                            {
                                // Each pass moves at most 5 entries (5000 in table units) and
                                // writes that code; going from index 60 to 72 writes 65, 70, then
                                // 72. A start of -1 is replaced by pos above. The loop ends because
                                // each step moves toward pos and clamps to it.
                                old_dram = ((pos > (old_dram + 5))) ? (old_dram + 5) : (pos);
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[old_dram] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[old_dram]);
                                if (pos == old_dram)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward mirror of the loop above: going from index 72 to 60
                                // writes 67, 62 and then 60.
                                old_dram = ((pos < (old_dram - 5))) ? (old_dram - 5) : (pos);
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[old_dram] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[old_dram]);
                                if (pos == old_dram)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)CPU_VOLTAGE.VCCPLL:
                    // A Super I/O GPIO output is set with fixed arguments before the gate check,
                    // so it runs even when the write is skipped; GT_VOLTAGE and VCCSA do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCPLL, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.GT_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VOLTAGE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                // VCCSA writes a code from DDRRef2ToSMBVal, the list getVol also reads for this
                // key.
                case (int)CPU_VOLTAGE.VCCSA:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCSA, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCCVT:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCVT, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_OC_VOLTAGE, 0) != "")
                    {
                        // setGTVol is called on both paths. Only the non-isl95858 path records
                        // VOL/GPU=on, which getVol checks before reading the BIOS setting.
                        setGTVol((int)vt.DDRRef5[pos]);
                        if (bSupportISL == false)
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)CPU_VOLTAGE.VCCPLL_OC:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCPLL_OC, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_ICC_LOADLINE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.PCH_CORE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_CORE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET1:
                    // The offset arguments match getVol: OFFSET1 uses 0, OFFSET2 uses 2, OFFSET3
                    // uses 1, and OFFSET4 to OFFSET6 use 3 to 5.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);    
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label for a key, or an empty string. Callers treat an empty result as "not
        /// offered", so every read, write and table build gated on a key depends on the text here.
        /// Several entries depend on whether sMB contains "Z1".
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String sResult = "";
            switch (info)
            {
                case (int)IGC_DRIVER_INFO.IGCVENDOR:
                    sResult = "Intel";
                    break;
                case (int)IGC_DRIVER_INFO.IGCBRAND:
                    sResult = sMB;
                    break;
                case (int)IGC_DRIVER_INFO.MEVENDOR:
                    sResult = "Intel";
                    break;
                case (int)IGC_DRIVER_INFO.MEBRAND:
                    sResult = sMB;
                    break;
                case (int)IGC_DRIVER_INFO.RVVENDOR:
                    sResult = "Nuvoton";
                    break;
                case (int)IGC_DRIVER_INFO.RVBRAND:
                    sResult = "NCT6793D";
                    break;
              
                case (int)CPU_RATIO.RING_RATIO:
                    // Ring ratio is offered only when CPU.LockMailBox() returns false and the last
                    // vt.Multiplier entry equals 83. If the mailbox check passes and Multiplier is
                    // empty, the index is -1 and the indexer throws.
                    sResult = ((CPU.LockMailBox() == true) ? "" : ((vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : ""));
                    break;
                case (int)CPU_RATIO.CPU_RATIO:
                    sResult = "CPU Ratio";
                    break;
                case (int)CPU_RATIO.GT_RATIO:
                    sResult = "1";
                    break;
                case (int)CPU_RATIO.GT_UNSLICE_RATIO:
                    sResult = "1";
                    break;

                case (int)CPU_FEATURE.BCLK:
                    // BCLK, VCORE, GT_OC_VOLTAGE and IGC_GT_FREQ are offered only when sMB
                    // contains "Z1".
                    sResult = (sMB.Contains("Z1") == true) ? "Base Clock (MHz)" : "";
                    break;
                case (int)CPU_FEATURE.MEM_SUB_TIMINGS:
                    sResult = "1";
                    break;
                case (int)CPU_FEATURE.XMP:
                    sResult = "1";
                    break;
                case (int)CPU_VOLTAGE.VCORE:
                    sResult = (sMB.Contains("Z1") == true) ? "CPU Core voltage" : "";
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET:
                    sResult = "SA voltage";
                    break;
                case (int)CPU_VOLTAGE.VCORE_ICC:
                    sResult = "IO voltage";
                    break;
                // Keys with a bare break, such as this one, return an empty string and are
                // disabled wherever they serve as a gate.
                case (int)CPU_VOLTAGE.SA_VOLTAGE:
                    break;
                case (int)CPU_VOLTAGE.IO_VOLTAGE:
                    sResult = "PLL OC voltage";
                    break;
                case (int)CPU_VOLTAGE.PLL_OC_VOLTAGE:
                    sResult = "DRAM voltage";
                    break;
                case (int)CPU_VOLTAGE.DRAM_VOLTAGE:
                    sResult = "DDR VREF";
                    break;
                case (int)CPU_VOLTAGE.VCCPLL:
                    break;
                case (int)CPU_VOLTAGE.GT_VOLTAGE:
                    break;
                case (int)CPU_VOLTAGE.VCCSA:
                    break;
                case (int)CPU_VOLTAGE.VCCVT:
                    break;
                case (int)CPU_VOLTAGE.GT_OC_VOLTAGE:
                    sResult = (sMB.Contains("Z1") == true) ? "GT voltage" : "";
                    break;
                case (int)CPU_VOLTAGE.VCCPLL_OC:
                    break;
                case (int)CPU_VOLTAGE.GT_ICC_LOADLINE:
                    sResult = "PCH voltage";
                    break;
                case (int)CPU_VOLTAGE.PCH_CORE:
                    sResult = "ST PLL Voltage";
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET1:
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET2:
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET3:
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET4:
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET5:
                    break;
                case (int)CPU_VOLTAGE.VCORE_OFFSET6:
                    break;
                case (int)HWMONITOR_VOLTAGE.CPU_VCORE:
                    sResult = "GT voltage";
                    break;
                case (int)HWMONITOR_VOLTAGE.DIMM_1_2:
                    sResult = "DRAM voltage";
                    break;
                case (int)HWMONITOR_VOLTAGE.VCCIO_1_05:
                    sResult = "CPU IO voltage";
                    break;
                case (int)HWMONITOR_VOLTAGE.VCCSA_1_05:
                    sResult = "CPU SA voltage";
                    break;
                case (int)HWMONITOR_VOLTAGE._3VDUAL:
                    break;
                case (int)HWMONITOR_VOLTAGE.VTT_1_05:
                    break;
                case (int)HWMONITOR_VOLTAGE.CPU_GT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.FAN_THRESHOLD:
                    sResult = "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_CPU_FAN1:
                    sResult = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_CPU_FAN2:
                    sResult = "CPU fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_SYS_FAN1:
                    sResult = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_SYS_FAN2:
                    sResult = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_SYS_FAN3:
                    sResult = "SYS fan 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SETTING_PUMP:
                    break;
                
                case (int)Mainboard.SYSTEMINFOR.IGC_VOL:
                    sResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.IGC_GT_FREQ:
                    sResult = (sMB.Contains("Z1") == true) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.IGC_GT_UNSLICE_FREQ:
                    sResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRREF_SOURCE:
                    sResult = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.BCLK_SOURCE:
                    sResult = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.LAN_SOURCE:
                    sResult = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.LAN1_VENDOR:
                    sResult = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.LAN2_VENDOR:
                    sResult = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DEVIL_REGISTER:
                    // Only bit 7 of the value from get_NewBios counts: any byte from 0x80 up gives
                    // "1".
                    Byte ret = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sResult = (ret >> 7) == 1 ? "1":"";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NEW_FLAG:
                    Byte newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps only bit 6, so 0x40 and 0xC0 both give "1".
                    newFlag &= 0x40;
                    sResult = (newFlag >> 6) == 1 ? "1" : "";
                    break;
            }
            return sResult;
        }
        /// <summary>
        /// Each key family starts at its own base, from 20300000 to 20700000, so keys from
        /// different enums do not share a case label in SystemInfor's switch. The compiler rejects
        /// duplicate labels, which also keeps them apart from the Mainboard.SYSTEMINFOR values used
        /// there.
        /// </summary>
        public enum HWMONITOR_VOLTAGE
        {
            CPU_VCORE = 20700000,
            DIMM_1_2,
            VCCIO_1_05,
            VCCSA_1_05,
            _3VDUAL,
            VTT_1_05,
            CPU_GT
        }
        /// <summary>
        /// Only SystemInfor reads these keys. The two BRAND keys return sMB, and the others return
        /// fixed vendor or chip strings.
        /// </summary>
        public enum IGC_DRIVER_INFO
        {
            IGCVENDOR = 20600000,
            IGCBRAND,
            MEVENDOR,
            MEBRAND,
            RVVENDOR,
            RVBRAND
        }
        /// <summary>
        /// BCLK is the only member with table, warning and range handling; MEM_SUB_TIMINGS and XMP
        /// appear only in SystemInfor.
        /// </summary>
        public enum CPU_FEATURE
        {
            BCLK = 20500000,
            MEM_SUB_TIMINGS,
            XMP
        }
        /// <summary>
        /// buildTable uses these members for RING_RATIO and CPU_RATIO, and SystemInfor uses all
        /// four. getVol, setVol and getVolDefault use the CPU_VOLTAGE members of the same names,
        /// which have different values.
        /// </summary>
        public enum CPU_RATIO
        {
            RING_RATIO = 20400000,
            CPU_RATIO,
            GT_RATIO,
            GT_UNSLICE_RATIO
        }
        /// <summary>
        /// Members are numbered by position from 20300000, so inserting or reordering a member
        /// renumbers every later key. Callers must pass the member of the enum that each method
        /// switches on.
        /// </summary>
        public enum CPU_VOLTAGE
        {
            SA_VOLTAGE = 20300000,
            IO_VOLTAGE,
            PLL_OC_VOLTAGE,
            VCCPLL,
            GT_VOLTAGE,
            VCCSA,
            VCCVT,
            GT_OC_VOLTAGE,
            VCCPLL_OC,
            GT_ICC_LOADLINE,
            PCH_CORE,
            VCORE_OFFSET1,
            VCORE_OFFSET2,
            VCORE_OFFSET3,
            VCORE_OFFSET4,
            VCORE_OFFSET5,
            VCORE_OFFSET6,
            GT_RATIO,
            VCORE,
            VCORE_OFFSET,
            VCORE_ICC,
            RING_RATIO,
            DRAM_VOLTAGE,
            CPU_RATIO
        }
    }
}
