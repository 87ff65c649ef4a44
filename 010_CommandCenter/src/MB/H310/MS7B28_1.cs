/*
 * Adapts the Mainboard base to one board: it fills the vt lookup tables that pair register codes
 * with voltages, then reads, defaults, range-checks and writes voltages, temperatures and item
 * labels through the base-class overrides. The constructor opens the settings file, builds the
 * tables through buildTable in a Parallel.For and adjusts two fan-mode registers. SystemInfor is
 * the switch for every item: an empty string turns the item off and makes buildTable, getVol and
 * setVol skip it. Voltages are integers in units of 1/100000 V, getVol divides by 100000 on
 * return, and list positions (pos) tie getVol, getVolDefault, the warning methods and setVol
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using CommandCenter.Class;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Read results are cached in inherited fields such as m_Vol1, m_RefVol5 and m_SYSTemp: a call
    /// with bHWAction false returns the stored value without touching hardware, so the first useful
    /// read of an item needs bHWAction true. Apart from buildRefVolTable2, the voltage and offset
    /// table builders in this class append without clearing, so each must run only once per
    /// instance or its range is added a second time.
    /// </summary>
    class MS7B28_1 : Mainboard
    {
        /// <summary>
        /// Everything after construction indexes the vt lists filled here, so a table skipped
        /// because its item was off in SystemInfor stays empty, and its positions cannot be used
        /// with getVol, setVol or the warning methods.
        /// </summary>
        public MS7B28_1()
        {
            //檢查關鍵元件
            int sysFanMode1;
            int sysFanMode2;
            // read_INI backs the VOL section: getVol reads the keys Ring, CPU and GPU, and setVol
            // writes CPU and GPU as "on" so later reads of those two items skip the BIOS lookup
            // and take the offset path instead.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Each index from 0 to 31 is logged under its SYSTEMINFOR name and passed to
            // buildTable, which does nothing for numbers without a case. Iterations run
            // concurrently with no fixed order between them, so no builder can count on another
            // table already being full; item numbers of 32 and above are never built here.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Registers 93 and 94 of device 0 are read first so that the writes below change a
            // single bit and keep the rest of each register as found.
            sysFanMode1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 93);
            sysFanMode2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 94);
            //sysFanSpeedCtrlMode1, sysFanSpeedCtrlMode2
            sysFanMode1 &= 0xF7;
            sysFanMode2 &= 0xF7;
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 93, (sysFanMode1));
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 94, (sysFanMode2));

            // nCPUtemp2 is the channel that getTemp passes to hw_GetnVolt for CPU_TEMP2.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3f;
        }

        /// <summary>
        /// Device addresses for the voltage controllers: the *_SLV members are passed as the
        /// address to ByteRead and ByteWrite, while the register number comes from literals in
        /// getVol and setVol. Several members share a value (VOL2_SLV and VOL3_SLV are both 0x20),
        /// which C# enums allow, so turning such a number back into a name yields only one of them.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x80,
            VOL1_PORT = 0,

            VOL2_SLV = 0x20,
            VOL2_PORT = 1,

            VOL3_SLV = 0x20,
            VOL3_PORT = 2,

            VOL4_SLV = 0x2A,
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

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,

            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,

            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,

            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits in the same units as the vt voltage lists, e.g. Vol1_Upper 136000 is 1.36
        /// V once divided by 100000; the FSB limits are compared with vt.FSB entries directly. For
        /// voltages the two warning methods compare only against the Upper member; for FSB both
        /// limits apply.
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

        /// <summary>
        /// Returns the temperature for one item as a plain int. With bHWAction true and the item
        /// enabled in SystemInfor, the reading is refreshed from hardware and stored in the
        /// matching m_ field; otherwise the last stored value is returned. Under this class's
        /// SystemInfor only CPU_TEMP, CPU_TEMP2 and MB_TEMP are enabled among these cases, so
        /// MB_TEMP2 to MB_TEMP6 return their stored fields. Item numbers with no case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int i = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMP) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        // A raw value of 0 or 0xFF is taken as no reading, and the temperature is
                        // derived from the CPU service as Tjmax minus the core reading instead;
                        // with Tjmax 100 and a core reading of 35 the stored value is 65.
                        if(m_CPUTemp == 0 || m_CPUTemp == 0xff)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    // Reached on both paths, so a call with bHWAction false simply returns
                    // whatever m_CPUTemp held after the last hardware read.
                    i = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMP2) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if(m_CPUTemp2 == 0 || m_CPUTemp2 == 0xff)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    i = m_CPUTemp2;
                    break;
                case (int)SYSTEMINFOR.MB_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MB_TEMP) != "")
                    {
                        i = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        // Readings of 0xFF or more are rejected and the previous m_SYSTemp kept,
                        // so one bad sample does not replace a good value; unlike the CPU cases, 0
                        // is accepted here.
                        m_SYSTemp = i < 0xff ? i : m_SYSTemp;
                    }
                    i = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.MB_TEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MB_TEMP2) != "")
                    {
                        // The channel number comes from the nNBtemp field, and the same
                        // accept-below-0xFF rule as MB_TEMP applies; the following MB_TEMP cases
                        // repeat this pattern with their own channel fields.
                        i = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = i < 0xff ? i : m_NBTemp;
                    }
                    i = m_NBTemp;
                    break;
                case (int)SYSTEMINFOR.MB_TEMP3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MB_TEMP3) != "")
                    {
                        i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = i < 0xff ? i : m_SYSTemp2;
                    }
                    i = m_SYSTemp2;
                    break;
                case (int)SYSTEMINFOR.MB_TEMP4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MB_TEMP4) != "")
                    {
                        i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                        m_SYSTemp3 = i < 0xff ? i : m_SYSTemp3;
                    }
                    i = m_SYSTemp3;
                    break;
                case (int)SYSTEMINFOR.MB_TEMP5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MB_TEMP5) != "")
                    {
                        i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                        m_SYSTemp4 = i < 0xff ? i : m_SYSTemp4;
                    }
                    i = m_SYSTemp4;
                    break;
                case (int)SYSTEMINFOR.MB_TEMP6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MB_TEMP6) != "")
                    {
                        i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = i < 0xff ? i : m_SYSTemp5;
                    }
                    i = m_SYSTemp5;
                    break;
                // These two cases ignore bHWAction and SystemInfor and query the CPU service on
                // every call, so they neither use nor update a cached field.
                case (int)SYSTEMINFOR.CPU_SOC_TEMP:
                    i = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_SOC_TEMP_MAX:
                    i = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return i;
        }

        /// <summary>
        /// Returns an item's value in volts and, through pos1, its position in the item's vt list.
        /// With bHWAction true and the item enabled in SystemInfor, the value is refreshed: from
        /// the INI file or BIOS for ring ratio, core and GT voltage, from register reads mapped
        /// through the *ToSMBVal code lists for most others, and from super-I/O channels for
        /// HW_VOLn. Otherwise the cached m_ field is used and pos1 stays 0. For the code-lookup
        /// items pos1 is -1 when a fresh code matches no table entry.
        /// </summary>
        public override Single getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            Single fval = 0.0f;
            string BIOSval;
            Byte SMBval = 0;
            List<string> vCSMBiosItems = new List<string>();
            BIOSval = "";
            bool bSearch = false;
            // Reset first so callers never see a stale index: every path that does not look up a
            // position, including all cached reads and the HW_VOLn items, reports position 0.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOL) != "")
                    {
                        // A non-blank INI Ring value takes precedence over the BIOS; the
                        // Convert.ToInt16 applied to it runs outside the try block, so a
                        // non-numeric entry throws out of getVol.
                        BIOSval = read_INI.IniReadValue("VOL", "Ring");    //Read config from INIFile
                        if (string.IsNullOrWhiteSpace(BIOSval))
                        {
                            BIOSval = Class_MSIBIOSDataService.GetBIOS(ref vCSMBiosItems, "Ring Ratio", ref bSearch);
                            if (bSearch == true)
                            {
                                try
                                {
                                    fval = (float)Class_LogMessage.StringToInt(BIOSval);
                                }
                                catch (Exception e)
                                {
                                    // -1 marks a failed parse or a missing BIOS entry before the
                                    // ratio lookup below.
                                    fval = -1.0f;
                                }
                            }
                            else
                                fval = -1.0f;
                        }
                        else
                            fval = Convert.ToInt16(BIOSval);

                        // The ratio is turned into its position in vt.RingRatio; a ratio not in
                        // that table gives -1.
                        pos1 = vt.RingRatio.IndexOf(fval);
                    }
                    // For this item the result is the position, not a voltage, so after the final
                    // division by 100000 the float is the index scaled down (position 20 returns
                    // 0.0002); the usable index is the one returned in pos1.
                    fval = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                    {
                        // Once setVol has stored a core voltage it writes CPU=on, and from then on
                        // the reading comes from getVCoreOffset instead of the BIOS value.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))    //Read config from INIFile
                        {
                            // The BIOS item is looked up by name first; if it is not found, a
                            // second lookup uses the same name with a trailing space under the
                            // Overclocking group. bSearch, set by reference, tells whether either
                            // lookup succeeded.
                            BIOSval = Class_MSIBIOSDataService.GetBIOS(ref vCSMBiosItems, "CPU Core Voltage", ref bSearch);
                            if (!bSearch)
                                BIOSval = Class_MSIBIOSDataService.GetBIOSC(ref vCSMBiosItems, "CPU Core Voltage ", "Overclocking", ref bSearch);

                            if (bSearch == true)
                            {
                                try
                                {
                                    int iBIOSVal = (int)Class_LogMessage.StringToInt(BIOSval);
                                    // A positive BIOS number is scaled by 100 into table units,
                                    // e.g. 1200 becomes 120000, which getVol later reports as 1.2;
                                    // zero, a negative number or a parse exception falls back to
                                    // getVCoreOffset.
                                    m_Vol1 = iBIOSVal > 0 ? iBIOSVal * 100 : getVCoreOffset();
                                }
                                catch (Exception e)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();

                        // Snaps the value to a table entry: the entries are sorted by
                        // GetVoltageDiscount against m_Vol1 and the first is taken, with ties kept
                        // in list order because OrderBy is stable. First throws when vt.Vol1 is
                        // empty, so this item needs buildVolTable1 to have run.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // The snapped entry replaces m_Vol1, so after a fresh read the cached
                        // value is one of the table's steps, e.g. a reading of 120000 stays 120000
                        // at position 121.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fval = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.SA_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOL) != "")
                    {
                        // The pv3203 register value is multiplied by 100 to reach table units
                        // before snapping, and setVol divides by 100 on the way back. The snapped
                        // value is then located in vt.Vol2 to give pos1.
                        m_Vol2 = pv3203.getVolReg(1 << 5) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    fval = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VDDQ_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDQ_VOL) != "")
                    {
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x02));
                        // The register byte is mapped to a position through vt.Vol3ToSMBVal. 0x80
                        // is folded to 0 because the table's lower range starts at 0x81 and code 0
                        // is its first upper-range step (95000), so a 0x80 reading is reported as
                        // that step.
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBval);

                        // A code not present in the list leaves pos1 at -1 and keeps the previous
                        // m_Vol3, so the returned voltage is the last good one.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fval = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.CPU_CACHE_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_CACHE_VOL) != "")
                    {
                        // Same fold-and-lookup as VDDQ_VOL, on register 0x02 of VOL4_SLV; here
                        // code 0 is 100000 in vt.Vol4.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fval = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VCCSA_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSA_VOL) != "")
                    {
                        // VOL5_SLV carries two items on different registers: 0x03 here for
                        // VCCSA_VOL and 0x01 for VCCIO_VOL below; code 0 maps to 120000 in
                        // vt.Vol5.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBval);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fval = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VCCIO_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIO_VOL) != "")
                    {
                        // This read also serves setVol, which uses the returned pos1 as the start
                        // of its stepped write, and buildRefVolTable2, which halves the found
                        // voltage for its midpoint; code 0 here is 120000 in vt.Vol6.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x01));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(SMBval);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fval = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VDDG_CCD_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDG_CCD_VOL) != "")
                    {
                        // Code 0 maps to 250000 in vt.DDRRef, the first entry after the 126
                        // lower-range codes 0xFE down to 0x81.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fval = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VCC1p8_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC1p8_VOL) != "")
                    {
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));
                        // The fold runs the other way for this item: the DDRRef2 code list holds
                        // codes from 1 upward and from 128 upward but never 0, so a 0 byte is read
                        // as 0x80, the first upper code, whose voltage is the table's midpoint.
                        // setVol writes 0x80 back as 0, keeping both directions consistent.
                        if (SMBval == 0) SMBval = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fval = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VCCST_DLVR_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCST_DLVR_VOL) != "")
                    {
                        // Reads REFVOL3_SLV register 0x02 but maps the code through the DDRRef2
                        // lists, the same pair VCC1p8_VOL uses, so both items share one
                        // code-to-voltage map and the same 0-to-0x80 fold.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02));
                        if (SMBval == 0) SMBval = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fval = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VTT_MC_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT_MC_VOL) != "")
                    {
                        // Code 0 maps to 100000 in vt.DDRRef4, after the 40 lower-range codes 0xA8
                        // down to 0x81.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fval = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.GTUS2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GTUS2) != "")
                    {
                        // Same source order as CPU_VOL: the INI flag GPU=on, written by setVol,
                        // skips the BIOS and uses getGTOffset; otherwise the BIOS value, scaled by
                        // 100 when positive, is used, with getGTOffset as the fallback for zero,
                        // negative, missing or unparsable values.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))    //Read config from INIFile
                        {
                            BIOSval = Class_MSIBIOSDataService.GetBIOS(ref vCSMBiosItems, "CPU GT Voltage", ref bSearch);
                            if (!bSearch)
                                BIOSval = Class_MSIBIOSDataService.GetBIOSC(ref vCSMBiosItems, "CPU GT Voltage ", "Overclocking", ref bSearch, "false");
                            if (bSearch == true)
                            {
                                try
                                {
                                    int iBIOSVal = (int)Class_LogMessage.StringToInt(BIOSval);
                                    m_RefVol5 = iBIOSVal > 0 ? iBIOSVal * 100 : getGTOffset();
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

                        // Snaps to the DDRRef5 entry that GetVoltageDiscount ranks first; as with
                        // CPU_VOL, First throws if buildRefVolTable5 has not filled the list.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fval = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VCCST_OCP_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCST_OCP_VOL) != "")
                    {
                        // Code 0 maps to 100000 in vt.DDRRef6.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fval = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VOL) != "")
                    {
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02));
                        // PCH_VOL uses the DDRRef2-style fold: its code list runs 0x2D down to
                        // 0x01 and 0x80 to 0xDF, so a 0 byte is read as 0x80, which is 105000.
                        if (SMBval == 0) SMBval = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fval = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PLL_VOL) != "")
                    {
                        // Code 0 maps to 100000 in vt.DDRRef8.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fval = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLL_OC_VOL) != "")
                    {
                        // Code 0 maps to 95000 in vt.DDRRef9.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x03));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fval = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL) != "")
                    {
                        // Code 0 maps to 330000 in vt.DDRRef10; the ten lower-range codes 0x8A to
                        // 0x81 cover 320000 to 329000.
                        SMBval = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x01));
                        if (SMBval == 0x80) SMBval = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fval = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET1) != "")
                    {
                        // The getVolOffset channel numbers are not in item order: OFFSET1 uses 0,
                        // OFFSET2 uses 2, OFFSET3 uses 1, and OFFSET4 to OFFSET6 use 3 to 5;
                        // setVol uses the same pairing, so a value written through an item is read
                        // back from the same channel.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset is cast to long and matched exactly, so only a multiple of
                        // 100 between 0 and 99000 yields a position; anything else gives pos1 = -1
                        // while m_VolOffset1 still holds the raw value.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }
                    fval = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }
                    fval = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }
                    fval = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }
                    fval = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }
                    fval = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }
                    fval = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL1) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // HW_VOLn values are raw super-I/O channel readings; multiplying by 100 here
                    // and dividing by 100000 at the end divides the reading by 1000 in total, so a
                    // reading of 1200 returns 1.2.
                    fval = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL2) != "")
                    {
                        int i = 0;
                        // Retries while the reading is 0 or negative: the loop reads at most seven
                        // times (i from 0 to 6) and keeps the last reading even if it is still not
                        // positive.
                        do
                        {
                            // The channel value is doubled before storing, so a raw 600 is stored
                            // as 1200 and returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    fval = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL3) != "")
                    {
                        int i = 0;
                        do
                        {
                            // HW_VOL3, HW_VOL6 and HW_VOL7 all read channel 134, each keeping its
                            // own cached copy of that reading.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    fval = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL4) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    fval = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL5) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Doubled like HW_VOL2; the other HW_VOLn items store the raw reading.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    fval = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL6) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    fval = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL7) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    fval = m_HWVol7 * 100;
                    break;
            }
            // Converts table units to volts for every item: 120000 becomes 1.2, and an item with
            // no case returns 0.
            fval = fval / 100000;
            return fval;
        }

        /// <summary>
        /// Returns the default position for an item in its vt list, as a double, or -1 when the
        /// item has no case or its default is not in the list. It does not read the voltage
        /// controllers; positions index the same lists that setVol and the warning methods use.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double i = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_VOL:
                    // Ring ratio defaults to position 0 of vt.RingRatio.
                    i = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_V:
                    int iMaxBusClock = 0;
                    int iMinBusClock = 0;
                    // The CPU service fills the maximum and minimum non-turbo ratios by reference;
                    // the maximum is located in vt.Multiplier, giving -1 if that ratio is not in
                    // the table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMaxBusClock, ref iMinBusClock);
                    i = vt.Multiplier.IndexOf(iMaxBusClock);
                    break;
                case (int)SYSTEMINFOR.GTUS:
                    if (SystemInfor((int)SYSTEMINFOR.GPU) != "")
                    {
                        int i_GTClk = 0;
                        // GPU is "1" in this class's SystemInfor, so this runs on each call; the
                        // value read from that fixed address is looked up in vt.GPURatio, and -1
                        // is returned when it is absent.
                        i_GTClk = Class_PELRAVELCommService.readMemory(0xFED15998); // GT Clk
                        i = Convert.ToDouble(vt.GPURatio.IndexOf(i_GTClk));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    long iDefVal = 120000;
                    // buildVolTable1 puts -1 at index 0, so this check switches the target to -1
                    // and the default becomes position 0 rather than the 1.2 V entry; on an empty
                    // vt.Vol1 the [0] access throws.
                    if (vt.Vol1[0] < 0)
                        iDefVal = -1;
                    i = vt.Vol1.IndexOf(iDefVal); //1.2V
                    break;
                case (int)SYSTEMINFOR.SA_VOL:
                    long iDefVal1 = 105000;
                    // vt.Vol2 starts at 60000, so the -1 switch never triggers with
                    // buildVolTable2, and 105000 is found at position 45, i.e. (105000 - 60000) /
                    // 1000.
                    if (vt.Vol2[0] < 0)
                        iDefVal1 = -1;

                    i = vt.Vol2.IndexOf(iDefVal1); //1.05V
                    break;
                case (int)SYSTEMINFOR.VDDQ_VOL:
                    // The default for these items is the position of register code 0 in the code
                    // list: 35 in vt.Vol3ToSMBVal, 40 in Vol4ToSMBVal and 60 in Vol5ToSMBVal and
                    // Vol6ToSMBVal, just past where each lower range ends.
                    i = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_CACHE_VOL:
                    i = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCSA_VOL:
                    i = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCIO_VOL:
                    i = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDG_CCD_VOL:
                    i = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCC1p8_VOL:
                    // For the DDRRef2 lists the default is code 0x80, the midpoint entry; with the
                    // 60000 fallback midpoint that is position 96.
                    i = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VCCST_DLVR_VOL:
                    i = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VTT_MC_VOL:
                    i = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.GTUS2:
                    long iDefVal2 = 100000;
                    // As with CPU_VOL, the -1 placed first by buildRefVolTable5 turns the default
                    // into position 0.
                    if (vt.DDRRef5[0] < 0)
                        iDefVal2 = -1;
                    i = vt.DDRRef5.IndexOf(iDefVal2); //1.0V
                    break;
                case (int)SYSTEMINFOR.VCCST_OCP_VOL:
                    i = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    // 0x80 is position 45 in vt.DDRRef7ToSMBVal, which holds 105000.
                    i = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    i = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOL:
                    i = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL:
                    i = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    // All six offset items share one default, the position of 0 in vt.VolOffset2,
                    // which is 0 when that table is built and -1 when it is empty.
                    i = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return i;
        }

        /// <summary>
        /// Tells whether the entry at pos in the item's list lies in the warning range: at or above
        /// the Upper limit for voltages, outside 97 to 103 for FSB. pos is used directly as an
        /// index, so it must be valid for that list; item numbers with no case return false. E.g.
        /// for CPU_VOL, position 153 holds 136000, equal to Vol1_Upper, so it warns, while position
        /// 152 holds 135500 and does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB warns on both sides: 104 or 96 is flagged, while 97 to 103 are not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOL:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VDDQ_VOL:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.CPU_CACHE_VOL:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VCCSA_VOL:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VCCIO_VOL:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VDDG_CCD_VOL:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VCC1p8_VOL:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VCCST_DLVR_VOL:
                    // VCCST_DLVR_VOL indexes vt.DDRRef2, the list its getVol and setVol positions
                    // refer to.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VTT_MC_VOL:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.GTUS2:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VCCST_OCP_VOL:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                // OFFSET1 and OFFSET2 both check vt.VolOffset2 against 5000; since every offset
                // list holds i * 100 at position i, position 50 and above warns.
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    // 10000 is reached at position 100.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    // 20000 is reached at position 200, the same for all three items since they
                    // share vt.VolOffset4 and one threshold.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string ExV;
            int iExv; // convert to discrete value 1st.

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB uses exact matches for 97 and 103 and falls back to the ends of the list
                    // (0 and Count - 1) for a bound that is not present.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count-1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    // E.g. when GetVoltageDiscount ranks the exact value 136000 first, maxIndex
                    // becomes 153 in vt.Vol1.
                    ExV = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    // If the chosen value cannot be found, maxIndex becomes 0 for the voltage
                    // items, which leaves a single-position range; the offset items below use the
                    // last position instead.
                    if (vt.Vol1.IndexOf(iExv) > -1)
                        maxIndex = vt.Vol1.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_VOL:
                    ExV = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.Vol2.IndexOf(iExv) > -1)
                        maxIndex = vt.Vol2.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDQ_VOL:
                    ExV = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.Vol3.IndexOf(iExv) > -1)
                        maxIndex = vt.Vol3.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_CACHE_VOL:
                    ExV = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.Vol4.IndexOf(iExv) > -1)
                        maxIndex = vt.Vol4.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCSA_VOL:
                    ExV = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.Vol5.IndexOf(iExv) > -1)
                        maxIndex = vt.Vol5.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCIO_VOL:
                    ExV = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.Vol6.IndexOf(iExv) > -1)
                        maxIndex = vt.Vol6.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDG_CCD_VOL:
                    ExV = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCC1p8_VOL:
                    // With the 60000 fallback midpoint, 81000 sits at position 138 in vt.DDRRef2:
                    // 96 lower entries plus 42 steps of 500 above 60000.
                    ExV = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef2.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCST_DLVR_VOL:
                    ExV = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef2.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VTT_MC_VOL:
                    ExV = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef4.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GTUS2:
                    ExV = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef5.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCST_OCP_VOL:
                    ExV = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef6.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    ExV = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef7.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    ExV = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.DDRRef8.IndexOf(iExv) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(iExv);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    // OFFSET1 and OFFSET2 take their bound from vt.VolOffset1 at 5000, position
                    // 50; IsWarningLevel for the same items reads vt.VolOffset2, which holds
                    // identical values.
                    ExV = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    // A missing match widens the range to the whole list, the reverse of the
                    // voltage cases.
                    if (vt.VolOffset1.IndexOf(iExv) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iExv);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    ExV = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.VolOffset3.IndexOf(iExv) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iExv);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    ExV = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    iExv = (int)Convert.ToDouble(ExV);
                    if (vt.VolOffset4.IndexOf(iExv) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iExv);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds vt.Vol1: a -1 entry first, then 60000 to 152000 in steps of 500, 186 entries in
        /// all, so position k (k ≥ 1) holds 60000 + 500 × (k - 1). The leading -1 shifts every
        /// voltage one place and is what getVolDefault returns for CPU_VOL.
        /// </summary>
        private void buildVolTable1()
        {
            long strt = 60000, end = 152000, val = 0;
            int i = 0;
            vt.Vol1.Add(-1);

            do
            {
                // The loop stops only when val equals end exactly, which holds because 152000 -
                // 60000 is a multiple of 500; a bound off the step grid would let the loop run
                // past end.
                val = strt + 500 * i;
                vt.Vol1.Add(val);
                i++;
            } while (val != end);
        }

        /// <summary>
        /// Builds vt.Vol2 from 60000 to 200000 in steps of 1000, 141 entries with no sentinel, so
        /// position k holds 60000 + 1000 × k. No code list is built, since SA_VOL is written
        /// through pv3203 with the voltage itself.
        /// </summary>
        private void buildVolTable2()
        {
            long strt = 60000, end = 200000, val = 0;
            int i = 0;

            do
            {
                val = strt + 1000 * i;
                vt.Vol2.Add(val);
                i++;
            } while (val != end);
        }

        /// <summary>
        /// Builds the parallel lists vt.Vol3ToSMBVal (register code) and vt.Vol3 (voltage); the
        /// same index in both describes one setting, so the two must stay the same length and
        /// order.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 0x0A3;
            // Lower range: codes 0xA3 down to 0x81 (35 entries) give 60000 up to 94000 in steps of
            // 1000, e.g. code 0xA2 gives 60000 + |(-1 × 34000) / -34| = 61000.
            for (; i >= 0x081; --i) { vt.Vol3ToSMBVal.Add(i); vt.Vol3.Add(60000 + (Math.Abs((i - 0x0A3) * (94000 - 60000) / (0x081 - 0x0A3)))); }
            i = 0x0;
            // Upper range: codes 0 to 0x69 (106 entries) give 95000 to 200000 in steps of 1000, so
            // code 0 sits at position 35.
            for (; i <= 0x0069; ++i) { vt.Vol3ToSMBVal.Add(i); vt.Vol3.Add(95000 + (Math.Abs(i * (200000 - 95000) / 0x69))); }
        }

        /// <summary>
        /// Same two-range layout as buildVolTable3: codes 0xA8 down to 0x81 give 60000 to 99000 (40
        /// entries), and codes 0 to 0x64 give 100000 to 200000 (101 entries), 141 positions in all.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 0xA8;
            for (; i >= 0x081; --i) { vt.Vol4ToSMBVal.Add(i); vt.Vol4.Add(60000 + (Math.Abs((i - 0xA8) * (99000 - 60000) / (0x081 - 0xA8)))); }
            i = 0x0;
            for (; i <= 0x64; ++i) { vt.Vol4ToSMBVal.Add(i); vt.Vol4.Add(100000 + (Math.Abs(i * (200000 - 100000) / 0x64))); }
        }

        /// <summary>
        /// Codes 0xBC down to 0x81 give 60000 to 119000 (60 entries); codes 0 to 0x50 give 120000
        /// to 200000 (81 entries). Each integer division is exact, e.g. (0xBB - 0xBC) × 59000 /
        /// (0x81 - 0xBC) = 1000.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 0x0BC;
            for (; i >= 0x081; --i) { vt.Vol5ToSMBVal.Add(i); vt.Vol5.Add(60000 + (Math.Abs((i - 0xBC) * (119000 - 60000) / (0x081 - 0xBC)))); }
            i = 0x0;
            for (; i <= 0x50; ++i) { vt.Vol5ToSMBVal.Add(i); vt.Vol5.Add(120000 + (Math.Abs(i * (200000 - 120000) / 0x50))); }
        }

        /// <summary>
        /// Same lower range as buildVolTable5; the upper range runs codes 0 to 0x64 up to 220000,
        /// so the table has 161 positions and code 0 (120000) is at position 60. getVol and setVol
        /// for VCCIO_VOL and buildRefVolTable2 index these lists.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 0x0BC;
            for (; i >= 0x081; --i) { vt.Vol6ToSMBVal.Add(i); vt.Vol6.Add(60000 + (Math.Abs((i - 0xBC) * (119000 - 60000) / (0x081 - 0xBC)))); }
            i = 0x0;
            for (; i <= 0x064; ++i) { vt.Vol6ToSMBVal.Add(i); vt.Vol6.Add(120000 + (Math.Abs(i * (220000 - 120000) / 0x64))); }
        }

        /// <summary>
        /// Each offset table maps code i to i × 100 for i from 0 to 990, giving 991 entries from 0
        /// to 99000 where the code and the position are equal; the five builders below fill the
        /// other offset tables the same way.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; ++i) { vt.VolOffset1ToSMBVal.Add(i); vt.VolOffset1.Add(i * 100); }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; ++i) { vt.VolOffset2ToSMBVal.Add(i); vt.VolOffset2.Add(i * 100); }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; ++i) { vt.VolOffset3ToSMBVal.Add(i); vt.VolOffset3.Add(i * 100); }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; ++i) { vt.VolOffset4ToSMBVal.Add(i); vt.VolOffset4.Add(i * 100); }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; ++i) { vt.VolOffset5ToSMBVal.Add(i); vt.VolOffset5.Add(i * 100); }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; ++i) { vt.VolOffset6ToSMBVal.Add(i); vt.VolOffset6.Add(i * 100); }
        }

        /// <summary>
        /// Fills the table for one item number; called once per number from the constructor's
        /// Parallel.For. Ratio tables for GTUS, RING_VOL and CPU_V are built by the CPU object only
        /// while empty, whereas FSB and the voltage tables are built without that check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GTUS:
                    // The Count check keeps a second visit from adding another copy of the ratio
                    // table, which is filled by reference.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    // Voltage builders run only for items SystemInfor enables, so a disabled item
                    // keeps an empty table, and code that indexes it or calls First on it throws.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.SA_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOL) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VDDQ_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ_VOL) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.CPU_CACHE_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CACHE_VOL) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VCCSA_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_VOL) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VCCIO_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_VOL) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.VDDG_CCD_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VDDG_CCD_VOL) != "")
                        buildRefVolTable();
                    break;

                //VCC1p8_VOL
                case (int)SYSTEMINFOR.VCC1p8_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCC1p8_VOL) != "")
                        buildRefVolTable2();
                    break;

                //VCCST_DLVR_VOL
                case (int)SYSTEMINFOR.VCCST_DLVR_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST_DLVR_VOL) != "")
                        buildRefVolTable3();
                    break;

                //VTT_MC_VOL
                case (int)SYSTEMINFOR.VTT_MC_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_MC_VOL) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.GTUS2:
                    if (SystemInfor((int)SYSTEMINFOR.GTUS2) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.VCCST_OCP_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST_OCP_VOL) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.PCH_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOL) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_VOL) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.PLL_OC_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_VOL) != "")
                        buildRefVolTable9();
                    break;

                case (int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.VOL_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VOL_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VOL_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET5) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET6) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    // Adds 50 labels from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                        csFanThreshold.Add((i * 100) + " rpm");
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1:
                case (int)SYSTEMINFOR.CPU_FAN2:
                    // CPU_FAN1 and CPU_FAN2 each append the same four percentages, 100 down to 25,
                    // so each visit adds four entries to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 0xFE down to 0x81 (126 entries) give 124000 to 249000, and codes 0 to 0x7F (128
        /// entries) give 250000 to 377000, both in steps of 1000, for 254 positions.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 0xFE;
            for (; i >= 0x081; --i) { vt.DDRRefToSMBVal.Add(i); vt.DDRRef.Add(124000 + (Math.Abs((i - 0xFE) * (249000 - 124000) / (0x081 - 0xFE)))); }
            i = 0x0;
            for (; i <= 0x7F; ++i) { vt.DDRRefToSMBVal.Add(i); vt.DDRRef.Add(250000 + (Math.Abs(i * (377000 - 250000) / 0x7F))); }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around a midpoint taken from the live VCCIO_VOL setting: half
        /// of the current vt.Vol6 voltage, or 60000 when that reading matches no vt.Vol6 entry.
        /// Codes n down to 1 cover 12000 up to 500 below the midpoint in steps of 500, and codes
        /// from 128 upward cover the midpoint to 123500. This builder clears its lists first, so a
        /// rebuild replaces the old map.
        /// </summary>
        private void buildRefVolTable2()
        {
            int key = 0;
            // Reads hardware during construction; key is the VCCIO position, or -1 when the code
            // read back is not in vt.Vol6ToSMBVal, for instance while that list is still empty.
            getVol((int)SYSTEMINFOR.VCCIO_VOL, ref key, true);
            // E.g. a VCCIO reading at position 60 (120000) gives a midpoint of 60000, the same as
            // the fallback.
            long vtt_mc_mid = key >= 0 ? vt.Vol6[key] / 2 : 60000;
            long strt, end, mid;

            mid = vtt_mc_mid - 500;
            strt = 12000;
            end = 123500;
            vt.DDRRef2.Clear();
            vt.DDRRef2ToSMBVal.Clear();
            // n counts the 500-steps from 12000 to mid inclusive: with midpoint 60000, mid is
            // 59500 and n = 47500 / 500 + 1 = 96.
            int n = (int)((mid - strt) / 500) + 1;
            int i = n;
            for (; i >= 1; --i)
            {
                // Lower codes run from n down to 1 and are capped at 127 so they stay below 128;
                // the formula gives 12000 at code n and mid at code 1, e.g. code 95 gives 12000 +
                // |(-1 × 47500) / -95| = 12500.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(strt + (Math.Abs((i - n) * (mid - strt) / (1 - n))));
            }
            // m is the last upper code: with midpoint 60000, m = 63500 / 500 + 128 = 255, so codes
            // 128 to 255 give 60000 to 123500 in steps of 500.
            int m = (int)((end - vtt_mc_mid) / 500) + 128;
            int j = 128;
            for (; j <= m; ++j)
            {
                // Codes above 254 are stored as 254, so with m = 255 the last two positions both
                // carry code 254, and IndexOf on a read of 254 returns the earlier one.
                vt.DDRRef2ToSMBVal.Add(j > 254 ? 254 : j);
                vt.DDRRef2.Add(vtt_mc_mid + (Math.Abs((j - 128) * (end - vtt_mc_mid) / (m - 128))));
            }
        }

        /// <summary>
        /// Fixed form of the DDRRef2 layout: codes 96 down to 1 give 12000 to 59500 and codes 128
        /// to 255 give 60000 to 123500, both in steps of 500, 224 positions.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; i >= 1; --i) { vt.DDRRef3ToSMBVal.Add(i); vt.DDRRef3.Add(12000 + (Math.Abs((i - 96) * (59500 - 12000) / (1 - 96)))); }
            i = 128;
            for (; i <= 255; ++i) { vt.DDRRef3ToSMBVal.Add(i); vt.DDRRef3.Add(60000 + (Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)))); }
        }

        /// <summary>
        /// Same code-to-voltage layout as buildVolTable4: 0xA8 down to 0x81 for 60000 to 99000,
        /// then 0 to 0x64 for 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 0x0A8;
            for (; i >= 0x081; --i) { vt.DDRRef4ToSMBVal.Add(i); vt.DDRRef4.Add(60000 + (Math.Abs((i - 0xA8) * (99000 - 60000) / (0x081 - 0xA8)))); }
            i = 0x0;
            for (; i <= 0x64; ++i) { vt.DDRRef4ToSMBVal.Add(i); vt.DDRRef4.Add(100000 + (Math.Abs(i * (200000 - 100000) / 0x64))); }
        }

        /// <summary>
        /// Same layout as buildVolTable1: -1 first, then 60000 to 152000 in steps of 500, so GT
        /// voltage positions line up with core voltage positions.
        /// </summary>
        private void buildRefVolTable5()
        {
            long strt = 60000, end = 152000, val = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                val = strt + 500 * i;
                vt.DDRRef5.Add(val);
                i++;
            } while (val != end);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, with code 0 at position 40 holding 100000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 0x0A8;
            for (; i >= 0x081; --i) { vt.DDRRef6ToSMBVal.Add(i); vt.DDRRef6.Add(60000 + (Math.Abs((i - 0xA8) * (99000 - 60000) / (0x081 - 0xA8)))); }
            i = 0x0;
            for (; i <= 0x64; ++i) { vt.DDRRef6ToSMBVal.Add(i); vt.DDRRef6.Add(100000 + (Math.Abs(i * (200000 - 100000) / 0x64))); }
        }

        /// <summary>
        /// Codes 0x2D down to 0x01 give 60000 to 104000 (45 entries) and codes 0x80 to 0xDF give
        /// 105000 to 200000 (96 entries), steps of 1000; code 0 is absent, which is why getVol
        /// reads a 0 byte as 0x80.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 0x2D;
            for (; i >= 0x01; --i) { vt.DDRRef7ToSMBVal.Add(i); vt.DDRRef7.Add(60000 + (Math.Abs((i - 0x2D) * (104000 - 60000) / (0x01 - 0x2D)))); }
            i = 0x80;
            for (; i <= 0xDF; ++i) { vt.DDRRef7ToSMBVal.Add(i); vt.DDRRef7.Add(105000 + (Math.Abs((i - 0x80) * (200000 - 105000) / (0xDF - 0x80)))); }
        }

        /// <summary>
        /// Same layout as buildRefVolTable4: 60000 to 99000, then 100000 to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 0xA8;
            for (; i >= 0x081; --i) { vt.DDRRef8ToSMBVal.Add(i); vt.DDRRef8.Add(60000 + (Math.Abs((i - 0xA8) * (99000 - 60000) / (0x081 - 0xA8)))); }
            i = 0x0;
            for (; i <= 0x64; ++i) { vt.DDRRef8ToSMBVal.Add(i); vt.DDRRef8.Add(100000 + (Math.Abs(i * (200000 - 100000) / 0x64))); }
        }

        /// <summary>
        /// Same layout as buildVolTable3: 60000 to 94000 on codes 0xA3 down to 0x81, then 95000 to
        /// 200000 on codes 0 to 0x69.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 0xA3;
            for (; i >= 0x081; --i) { vt.DDRRef9ToSMBVal.Add(i); vt.DDRRef9.Add(60000 + (Math.Abs((i - 0xA3) * (94000 - 60000) / (0x081 - 0xA3)))); }
            i = 0x0;
            for (; i <= 0x69; ++i) { vt.DDRRef9ToSMBVal.Add(i); vt.DDRRef9.Add(95000 + (Math.Abs(i * (200000 - 95000) / 0x69))); }
        }

        /// <summary>
        /// Codes 0x8A down to 0x81 give 320000 to 329000 (10 entries) and codes 0 to 0x50 give
        /// 330000 to 410000 (81 entries), steps of 1000, 91 positions with code 0 at position 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 0x8A;
            for (; i >= 0x081; --i) { vt.DDRRef10ToSMBVal.Add(i); vt.DDRRef10.Add(320000 + (Math.Abs((i - 0x8A) * (329000 - 320000) / (0x081 - 0x8A)))); }
            i = 0x00;
            for (; i <= 0x50; ++i) { vt.DDRRef10ToSMBVal.Add(i); vt.DDRRef10.Add(330000 + (Math.Abs(i * (410000 - 330000) / 0x50))); }
        }

        /// <summary>
        /// Applies the entry at pos for one item; pos must be a valid index of the item's lists,
        /// such as one obtained from getVol, getVolDefault or getWarningLevel. Disabled items are
        /// skipped, except that the three items with a GPIO call make that call first regardless.
        /// Register writes go to the same device and register each item's getVol reads, so a
        /// written code can be read back.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_VOL:
                    // The ring ratio is applied as the ratio value itself, not its position.
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOL) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                    {
                        // The core voltage is passed both to setVol1 and to setRingVol, so
                        // changing CPU_VOL also sets the ring voltage to the same value.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        // Marks the core voltage as set here; getVol then reads it through
                        // getVCoreOffset instead of the BIOS entry.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VOL:
                    // Divides by 100 to undo getVol's scaling, e.g. 105000 is written as 1050 to
                    // the register selected by 1 << 5 (32).
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOL) != "")
                        pv3203.setVolReg((1 << 5), (int)vt.Vol2[pos] / 100);

                    break;
                case (int)SYSTEMINFOR.VDDQ_VOL:
                    // A code of 0x80 is written as 0, mirroring getVol's fold on read.
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_CACHE_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CACHE_VOL) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.Vol4ToSMBVal[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.VCCSA_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_VOL) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.Vol5ToSMBVal[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.VCCIO_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_VOL) != "")
                    {
                        int idxVal = 0;
                        // Reads the current VCCIO position from hardware so the change can be
                        // applied in steps; if the code read back is not in the table, the walk
                        // starts at pos and writes once.
                        getVol((int)SYSTEMINFOR.VCCIO_VOL, ref idxVal, true);
                        if (idxVal < 0)
                            idxVal = pos;
                        // Moves at most 5 positions per write (5000 units in this table's ranges)
                        // and writes each intermediate code, e.g. from position 60 to 72 it writes
                        // 65, 70, then 72, and from 72 to 60 it writes 67, 62, then 60. When pos
                        // equals the current position, a single write of pos is made.
                        if (pos >= idxVal)
                        {
                            do
                            {
                                idxVal = ((pos - idxVal) > 5) ? (idxVal + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x01, vt.Vol6ToSMBVal[idxVal] == 0x80 ? (byte)0 : (byte)vt.Vol6ToSMBVal[idxVal]);
                            }
                            while (pos != idxVal);
                        }
                        else
                        {
                            do
                            {
                                idxVal = ((idxVal - pos) > 5) ? (idxVal - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x01, vt.Vol6ToSMBVal[idxVal] == 0x80 ? (byte)0 : (byte)vt.Vol6ToSMBVal[idxVal]);
                            }
                            while (pos != idxVal);
                        }
                    }
                    break;

                //VDDG_CCD_VOL
                case (int)SYSTEMINFOR.VDDG_CCD_VOL:
                    // This GPIO call runs before the SystemInfor check, so it happens even when
                    // the item is disabled; VCC1p8_VOL and VCCST_DLVR_VOL below make the same
                    // call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VDDG_CCD_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;

                //VCC1p8_VOL
                case (int)SYSTEMINFOR.VCC1p8_VOL:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VCC1p8_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;

                //VCCST_DLVR_VOL
                case (int)SYSTEMINFOR.VCCST_DLVR_VOL:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 3, 0, -1, -1, -1);
                    // Uses the DDRRef2 code list, matching the lists getVol uses for this item.
                    if (SystemInfor((int)SYSTEMINFOR.VCCST_DLVR_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;

                //VTT_MC_VOL
                case (int)SYSTEMINFOR.VTT_MC_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_MC_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.GTUS2:
                    if (SystemInfor((int)SYSTEMINFOR.GTUS2) != "")
                    {
                        // The GT voltage goes through setGTVol as a value, then GPU=on makes later
                        // getVol calls use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                //VCCST_OCP_VOL
                case (int)SYSTEMINFOR.VCCST_OCP_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST_OCP_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;

                //PCH_VOL
                case (int)SYSTEMINFOR.PCH_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;

                //CPU_PLL_VOL
                case (int)SYSTEMINFOR.CPU_PLL_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;

                //VCCIOD_VDD2_CPU_VOL
                case (int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIOD_VDD2_CPU_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                // The offset channel pairing matches getVol: OFFSET1 writes channel 0, OFFSET2
                // channel 2, OFFSET3 channel 1, and OFFSET4 to OFFSET6 channels 3 to 5.
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag per item; any non-empty string enables the item for buildTable,
        /// getTemp, getVol and setVol, and the default empty string disables it. Among the voltage
        /// items getVol handles, only RING_VOL, CPU_VOL, VCCIO_VOL, GTUS2 and PCH_VOL can be
        /// non-empty here, so the other voltage branches do nothing for this board.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB:
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR2:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB2:
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.PNP_VENDOR:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO_VENDOR:
                    value = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    // The ring ratio is disabled whenever the CPU object reports its mailbox
                    // locked; this is checked again on each call.
                    value = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    value = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_VOL:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB, CPU_VOL, GTUS2 and OC_ENABLE are enabled only when the board string sMB
                    // contains "Z3".
                    value = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_CTRL:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_CTRL:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    value = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VCCIO_VOL:
                    value = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.GTUS2:
                    value = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    value = "PCH voltage";
                    break;
                //Fan
                case (int)SYSTEMINFOR.CPU_FAN1:
                    value = "CPU fan 1"; break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    value = "SYS fan 1"; break;
                case (int)SYSTEMINFOR.SMART_FAN:
                    value = "1"; break;
                case (int)SYSTEMINFOR.OC_ENABLE:
                    value = sMB.Contains("Z3") ? "1" : ""; break;
                //Temperature
                case (int)SYSTEMINFOR.CPU_TEMP:
                    value = "CPU"; break;
                case (int)SYSTEMINFOR.CPU_TEMP2:
                    value = "CPU socket"; break;
                case (int)SYSTEMINFOR.MB_TEMP:
                    value = "System"; break;
                case (int)SYSTEMINFOR.CHIPSET_VENDOR:
                    value = "Intel"; break;
                case (int)SYSTEMINFOR.ADV_DLL:
                    value = "Realtek"; break;
                case (int)SYSTEMINFOR.SETTING_UI_ENABLE:
                    value = "1"; break;
                case (int)SYSTEMINFOR.MB3_MEM_XMP:
                    // The value from get_NewBios goes through ToString and Convert.ToByte, and bit
                    // 7 decides the flag, e.g. 0x80 or 0xC1 enables it and 0x7F does not.
                    value = Class_PELRAVELCommService.get_NewBios().ToString(); value = Convert.ToByte(value) >> 7 == 1 ? "1" : "";  //Bit7
                    break;
                case (int)SYSTEMINFOR.MB3_MEM_SPD_BIN:
                    value = Class_PELRAVELCommService.get_NewFlag().ToString();
                    // Bit 6 (mask 0x40) of the value from get_NewFlag decides this flag, e.g. 0x40
                    // enables it and 0x80 does not.
                    value = ((Convert.ToByte(value) & (0x40)) >> 6) == 1 ? "1" : "";
                    break;
                // Unlisted items, including MB_TEMP2 to MB_TEMP6 and most voltage items, come back
                // empty and are treated as absent.
                default:
                    value = ""; break;
            }
            return value;
        }

        /// <summary>
        /// Gives display names for option items, using the same enable rules as SystemInfor
        /// (mailbox lock for RING_VOL, "Z3" in sMB for CPU_VOL and GTUS2) but taking most names
        /// from the application's WPF resources. FindResource throws if a key is not defined, so
        /// each resource key used here must exist in the running application. Unlisted items return
        /// an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.RING_VOL:
                    value = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio"); break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    value = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : ""; break;
                case (int)SYSTEMINFOR.VCCIO_VOL:
                    value = (string)Application.Current.FindResource("m_DRAM_V"); break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    value = "DDR VREF"; break;
                case (int)SYSTEMINFOR.GTUS2:
                    value = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : ""; break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    value = (string)Application.Current.FindResource("m_PCH_V"); break;
                //Fan
                case (int)SYSTEMINFOR.CPU_FAN1:
                    value = "CPU fan 1"; break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    value = "SYS fan 1"; break;
                //Temperature
                case (int)SYSTEMINFOR.CPU_TEMP:
                    value = "CPU core"; break;
                case (int)SYSTEMINFOR.CPU_TEMP2:
                    value = "CPU socket"; break;
                case (int)SYSTEMINFOR.MB_TEMP:
                    value = (string)Application.Current.FindResource("m_SYS"); break;
                default:
                    value = ""; break;
            }
            return value;
        }

    }
}
