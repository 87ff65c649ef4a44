/*
 * Describes one board's overclocking and monitoring items. It builds lookup tables that pair each
 * selectable voltage, kept in hundred-thousandths of the unit getVol returns, with the raw code a
 * bus regulator expects. It then reads, writes and bounds settings through those tables.
 * SystemInfor supplies a label per item, and an empty label makes table building, getVol's
 * hardware reads and setVol's writes skip that item. getVol reads SMBus registers, BIOS settings,
 * an INI file or the Super I/O monitor, snaps the result to a table position and caches it in m_*
 * fields, while setVol takes a table position and writes the matching code. getVolDefault,
 * IsWarningLevel and getWarningLevel answer in table positions, and OC_HW_Item gives localized
 * dialog labels.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
using System.Windows;

namespace CommandCenter.MB.H310
{
    class MS7B27_1 : Mainboard
    {
        #region DEFINE

        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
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
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Limits are in the same unit as the vt tables, so 136000 in vt.Vol1 is returned by getVol
        /// as 1.36. The only members read are FSB_Lower and the *_Upper members. IsWarningLevel
        /// flags entries at or above an upper bound, and getWarningLevel turns each bound into a
        /// maximum table position.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared against vt.FSB entries: IsWarningLevel warns outside 97..103, and
            /// getWarningLevel looks up these exact values in vt.FSB.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// With vt.Vol1 laid out as a -1 slot followed by 60000 + 500 per position, 136000 is
            /// position 153, the first one IsWarningLevel flags.
            /// </summary>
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

            /// <summary>
            /// Applies to the DDR Ref High table, which runs from 124000 to 377000 in steps of
            /// 1000, so 281000 is position 157.
            /// </summary>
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

            /// <summary>
            /// Offset tables hold position × 100. This 5000 bound is therefore position 50, 10000
            /// is position 100 and 20000 is position 200.
            /// </summary>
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

        #region CTOR
        /// <summary>
        /// The regulator rail at SMBus address 0x20 (CPU IO voltage).
        /// </summary>
        private CommandCenter.UPI.PV3203 m_OC_SmBus = null;

        /// <summary>
        /// Opens the INI file whose VOL section holds the "on" flags written by setVol and the
        /// optional Ring value read by getVol. It wraps the SMBus service for the regulator at
        /// 0x20, fills the lookup tables, and finally sets fixed values for system fan 1.
        /// </summary>
        public MS7B27_1()
        {
            // The path is a plain concatenation, so MOTHERBOARD_VARIABLE.strWindir must end with a
            // directory separator for this to name a file inside it.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // m_OC_SmBus is used by getVol case 7 and by the CPUIOVol branch of setVol, both on
            // address 0x20.
            m_OC_SmBus = new CommandCenter.UPI.PV3203(Class_MSISMBService);

            // Calls buildTable for every index from 0 through 31, concurrently and in no fixed
            // order, after logging each index's SYSTEMINFOR name. buildTable cases with values
            // outside that range, the literals 59 and 60 among them, are not reached from here.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                this.buildTable(i);
            });

            this.nSysFan1 = 0xc0;
            this.nSysFan1_Bank = 1;
            this.nSysFan1_Speed = 1;

            this.nDefaultSysFan_1 = 0x00;
            this.nDefaultSysFanSpeed_1 = 0x3f;
        }
        #endregion

        #region Voltage
        /// <summary>
        /// Returns item Vol's current setting divided by 100000 and sets pos1 to its position in
        /// the item's table. Hardware, BIOS and INI are touched only when bHWAction is true and
        /// SystemInfor for the item is non-empty; only then is the cached m_* field refreshed.
        /// Otherwise pos1 stays 0 and the cached field is returned. An unhandled Vol returns 0. In
        /// the SMBus cases, a code missing from the table gives pos1 = -1 and leaves the cached
        /// field at its previous value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float iVol = 0;
            byte bVol = 0;
            List<string> readbios = new List<string>();
            string strCurBios = "";
            bool bSet = false;

            // Reset first, so a call that skips the hardware branch reports position 0 rather than
            // the caller's value.
            pos1 = 0;
            switch (Vol)
            {
                /*  Ring Ratio */
                case 3://index 3
                    #region
                    // The ring ratio comes from the INI "Ring" key when it is present, and from
                    // the BIOS "Ring Ratio" setting otherwise.
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        #region Action to get Hw
                        // A non-empty INI value goes through Convert.ToInt16 outside any try
                        // block, so a non-numeric entry throws out of getVol.
                        strCurBios = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strCurBios))
                        {
                            // The BIOS lookup reports success in bSet. A missing setting or an
                            // unparsable string yields -1, and IndexOf then finds a position only
                            // if vt.RingRatio holds -1.
                            strCurBios = Class_MSIBIOSDataService.GetBIOS(ref readbios, "Ring Ratio", ref bSet);
                            if (bSet)
                            {
                                try
                                {
                                    iVol = (float)Class_LogMessage.StringToInt(strCurBios);
                                }
                                catch (Exception)
                                {
                                    iVol = -1;
                                }
                            }
                            else
                                iVol = -1;
                        }
                        else
                            iVol = Convert.ToInt16(strCurBios);

                        pos1 = this.vt.RingRatio.IndexOf(iVol);
                        #endregion Action to get Hw
                    }
                    // This case returns the position, not the ratio: iVol takes pos1, so the final
                    // division turns position 40 into 0.0004.
                    iVol = pos1;
                    #endregion
                    break;

                /*  CPU Core Voltage */
                case 6://index 6
                    #region 
                    // CPU core voltage path: the value comes from the INI flag, then the BIOS,
                    // then getVCoreOffset, and is finally snapped onto vt.Vol1.
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPUCoreVol) != "")
                    {
                        #region Action to get Hw
                        // Once setVol has written "on" under VOL/CPU, the BIOS is skipped and
                        // getVCoreOffset supplies the value.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // If the first name is not found, a second lookup uses the name with a
                            // trailing space inside the Overclocking group.
                            strCurBios = Class_MSIBIOSDataService.GetBIOS(ref readbios, "CPU Core Voltage", ref bSet);
                            if (bSet == false)
                                strCurBios = Class_MSIBIOSDataService.GetBIOSC(ref readbios, "CPU Core Voltage ", "Overclocking", ref bSet);

                            if (bSet)
                            {
                                try
                                {
                                    Int32 _tmp = (int)Class_LogMessage.StringToInt(strCurBios);
                                    // BIOS values are multiplied by 100 into the table unit, so
                                    // 1200 becomes 120000. Zero or negative results, and parse
                                    // exceptions, fall back to getVCoreOffset.
                                    m_Vol1 = _tmp > 0 ? _tmp * 100 : getVCoreOffset();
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

                        // Snaps m_Vol1 to the vt.Vol1 entry with the smallest GetVoltageDiscount
                        // score against it, so pos1 is found in the list. First throws
                        // InvalidOperationException on an empty list; the same SystemInfor check
                        // gates building vt.Vol1 in the constructor. Example: 120000 sits at
                        // position 1 + (120000 - 60000) / 500 = 121.
                        pos1 = this.vt.Vol1.IndexOf(this.vt.Vol1.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol1, p)).First<long>());
                        if (pos1 >= 0 && pos1 < this.vt.Vol1.Count)
                            this.m_Vol1 = this.vt.Vol1[pos1];
                        #endregion
                    }
                    iVol = (float)this.m_Vol1;
                    #endregion
                    break;

                /*  CPU IO Voltage */
                case 7://index 7
                    #region CPU IO Voltage
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPUIOVol) != "")
                    {
                        #region Action to get Hw
                        // getVolReg's reading for address 0x20 is multiplied by 100 into the table
                        // unit. setVol divides by 100 when writing, so 105000 round-trips as 1050.
                        this.m_Vol2 = this.m_OC_SmBus.getVolReg(0x20) * 100;
                        // Snapping to the lowest-scoring vt.Vol2 entry means m_Vol2 always equals
                        // a table value and IndexOf finds it. vt.Vol2 runs from 60000 to 200000 in
                        // steps of 1000.
                        this.m_Vol2 = this.vt.Vol2.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_Vol2, p)).First();
                        pos1 = this.vt.Vol2.IndexOf(this.m_Vol2);
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_Vol2;
                    #endregion
                    break;
                /*  CPU SA Voltage, SMAB_OFFSET 0x2*/
                case 8://index 8
                    #region CPU System Agent Voltage
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                    {
                        #region Action to get Hw
                        // Reads the SA code from register 0x2 of device 0x20. The SA table holds
                        // codes 163 down to 129 and then 0 up to 105, never 128, so a read of 128
                        // is treated as 0. This mirrors setVol writing 0 for code 128. Example:
                        // code 0 is position 35, value 95000, returned as 0.95.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, (byte)0x2));
                        // Folding 128 into 0 is what lets the inverse mapping in setVol round-trip
                        // for tables that start their upper run at code 0.
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count<long>())
                            this.m_Vol3 = this.vt.Vol3[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_Vol3;
                    #endregion
                    break;

                /* GT Voltage, SMAB_OFFSET 0x2 */
                case 9://index 9
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GTVol) != "")
                    {
                        #region Action to get Hw
                        // Same scheme on device 0x2A, register 0x2. vt.Vol4 maps codes 168..129 to
                        // 60000..99000 and codes 0..100 to 100000..200000, 1000 per position.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, (byte)0x2));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count<long>())
                            this.m_Vol4 = this.vt.Vol4[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_Vol4;
                    #endregion
                    break;
                /*  PCH Voltage, SMAB_OFFSET 0x3*/
                case 10://index 10
                    #region PCH Voltage
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PCHVol) != "")
                    {
                        #region Action to get Hw
                        // Device 0x26, register 0x3. Codes 188..129 give 60000..119000 and codes
                        // 0..30 give 120000..150000, so code 0 is position 60.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, (byte)0x3));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count<long>())
                            this.m_Vol5 = this.vt.Vol5[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_Vol5;
                    #endregion
                    break;
                /*  DRAM Voltage, SMAB_OFFSET 0x1*/
                case 11://index 11
                    #region DRAM Voltage
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                    {
                        #region Action to get Hw
                        // DRAM on device 0x26, register 0x1: codes 188..129 give 60000..119000 and
                        // codes 0..100 give 120000..220000. The DRAM ramp in setVol and
                        // buildRefVolTable2 both call this case to learn the current position.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, (byte)0x1));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count<long>())
                            this.m_Vol6 = this.vt.Vol6[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_Vol6;
                    #endregion
                    break;
                /* DDR Ref High Voltage, SMAB_OFFSET 0x3*/
                case 17:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                    {
                        #region Action to get Hw
                        // Device 0x28, register 0x3, looked up in the DDR Ref High table; code 0
                        // there is position 126, value 250000.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, (byte)0x3));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol1;
                    #endregion
                    break;
                /* DDR Ref Initial Voltage, SMAB_OFFSET  0x1*/
                case 18:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                    {
                        #region Action to get Hw
                        // Device 0x28, register 0x1. This table's upper run starts at code 128 and
                        // never holds 0, so the folding is reversed: a read of 0 becomes 128
                        // before the lookup.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, (byte)0x1));
                        // setVol still writes 0 for code 128, so reading back 0 maps to the same
                        // position that was written.
                        if (bVol == 0) bVol = 128;
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count<long>())
                            this.m_RefVol2 = this.vt.DDRRef2[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol2;
                    #endregion
                    break;
                /*  DDR Ref Rail Voltage, SMAB_OFFSET 0x2*/
                case 19:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                    {
                        #region Action to get Hw
                        // Reads register 0x2 but looks up and reports through the DDRRef2 lists,
                        // as setVol does for this item, with the same 0-to-128 folding.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, (byte)0x2));
                        if (bVol == 0) bVol = 128;
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count<long>())
                            this.m_RefVol3 = this.vt.DDRRef2[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol3;
                    #endregion
                    break;
                /* DDR Ref StartUp Voltage, SMAB_OFFSET 0x1 */
                case 20:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                    {
                        #region Action to get Hw
                        // Device 0x2A, register 0x1. The table has the same layout as vt.Vol4:
                        // codes 168..129, then 0..100, from 60000 to 200000.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, (byte)0x1));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.DDRRef4ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef4.Count<long>())
                            this.m_RefVol4 = this.vt.DDRRef4[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol4;
                    #endregion
                    break;
                /*  CPU GT Voltage */
                case 21://index 21
                    #region CPU GT Voltage (Offset + VID + LN or Bypass)
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPUGTVol) != "")
                    {
                        #region Action to get Hw
                        // Mirrors the core-voltage path, using the VOL/GPU flag, the "CPU GT
                        // Voltage" BIOS names and getGTOffset. The result is snapped into
                        // vt.DDRRef5, which has the same -1 slot plus 60000..152000 layout as
                        // vt.Vol1.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            // The fallback lookup passes an extra "false" argument that the
                            // core-voltage fallback does not.
                            strCurBios = Class_MSIBIOSDataService.GetBIOS(ref readbios, "CPU GT Voltage", ref bSet);
                            if (bSet == false)
                                strCurBios = Class_MSIBIOSDataService.GetBIOSC(ref readbios, "CPU GT Voltage ", "Overclocking", ref bSet, "false");

                            if (bSet)
                            {
                                try
                                {
                                    Int32 _tmp = (int)Class_LogMessage.StringToInt(strCurBios);
                                    // Same scaling as the core path: a BIOS value of 1000 becomes
                                    // 100000, and zero or negative falls back to getGTOffset.
                                    m_RefVol5 = _tmp > 0 ? _tmp * 100 : getGTOffset();
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();

                        // Lowest-scoring entry again, so pos1 is found; 100000 sits at position 1
                        // + (100000 - 60000) / 500 = 81.
                        pos1 = this.vt.DDRRef5.IndexOf(this.vt.DDRRef5.OrderBy<long, int>(p => this.GetVoltageDiscount(this.m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count)
                            this.m_RefVol5 = this.vt.DDRRef5[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol5;
                    #endregion
                    break;
                /*  GT High Voltage, SMAB_OFFSET 3*/
                case 22:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GTVol2) != "")
                    {
                        #region Action to get Hw
                        // Device 0x2A, register 0x3, in the vt.Vol4 layout; code 0 is position 40,
                        // value 100000.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, (byte)0x3));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef6.Count<long>())
                            this.m_RefVol6 = this.vt.DDRRef6[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol6;
                    #endregion
                    break;
                /*  PCH HIGH Voltage, SMAB_OFFSET 2*/
                case 23:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PCHVol2) != "")
                    {
                        #region Action to get Hw
                        // The PCH high table holds only codes 128..163, so a read of 0 is folded
                        // to 128 as for DDRRef2. Code 128 is position 0 with value 105000, and
                        // each further code adds 1000.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, (byte)0x2));
                        if (bVol == 0) bVol = 128;
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef7.Count<long>())
                            this.m_RefVol7 = this.vt.DDRRef7[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol7;
                    #endregion
                    break;
                /* DRAM High Voltage*/
                case 24://index 24
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DRAMVol3) != "")
                    {
                        #region Action to get Hw
                        // Device 0x20, register 0x3, in the vt.Vol4 layout (60000..200000).
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, (byte)0x3));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.DDRRef8ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef8.Count<long>())
                            this.m_RefVol8 = this.vt.DDRRef8[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol8;
                    #endregion
                    break;
                /*  DDR Ref Rail Voltage, SMAB_OFFSET 0x3*/
                case 25://index 25
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DDRRef9) != "")
                    {
                        #region Action to get Hw
                        // Reads the same device and register as case 22 (0x2A, 0x3) but looks the
                        // code up in the DDRRef9 lists, whose layout matches the SA table.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, (byte)0x3));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.DDRRef9ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef9.Count<long>())
                            this.m_RefVol9 = this.vt.DDRRef9[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol9;
                    #endregion
                    break;
                /*  CA Rail Voltage, SMAB_OFFSET 0x1*/
                case 26:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DDRRef10) != "")
                    {
                        #region Action to get Hw
                        // Reads the same device and register as DRAM (0x26, 0x1) but looks the
                        // code up in the DDRRef10 lists: codes 138..129 give 320000..329000 and
                        // codes 0..80 give 330000..410000.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, (byte)0x1));
                        if (bVol == 128) bVol = 0;
                        pos1 = this.vt.DDRRef10ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef10.Count<long>())
                            this.m_RefVol10 = this.vt.DDRRef10[pos1];
                        #endregion Action to get Hw
                    }
                    iVol = (float)this.m_RefVol10;
                    #endregion
                    break;
                /*  CPU Core VID Voltage Offset */
                case 27:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        #region Action to get Hw
                        // getVolOffset takes a rail number: 0 core, 2 IO, 1 SA, 3 GT, 4 PCH and 5
                        // DRAM, the same numbering setVol passes to setVolOffset. The value is
                        // looked up without snapping, so anything other than a multiple of 100
                        // within 0..99000 gives pos1 = -1.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((long)this.m_VolOffset1);
                        #endregion
                    }
                    iVol = (float)this.m_VolOffset1;
                    #endregion
                    break;
                /*  CPU IO Voltage Offset */
                case 28:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        #region Action to get Hw
                        // Rail 2 here is CPU IO, while SA below uses rail 1; cases 28 and 29 are
                        // not in numeric rail order.
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((long)this.m_VolOffset2);
                        #endregion
                    }
                    iVol = (float)this.m_VolOffset2;
                    #endregion
                    break;
                /*  CPU SA Voltage Offset */
                case 29:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        #region Action to get Hw
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((long)this.m_VolOffset3);
                        #endregion
                    }
                    iVol = (float)this.m_VolOffset3;
                    #endregion
                    break;
                /*  CPU GT Voltage Offset */
                case 30:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        #region Action to get Hw
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((long)this.m_VolOffset4);
                        #endregion
                    }
                    iVol = (float)this.m_VolOffset4;
                    #endregion
                    break;
                /*  PCH Voltage Offset */
                case 31:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        #region Action to get Hw
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((long)this.m_VolOffset5);
                        #endregion
                    }
                    iVol = (float)this.m_VolOffset5;
                    #endregion
                    break;
                /*  DRAM Voltage Offset */
                case 32:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        #region Action to get Hw
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((long)this.m_VolOffset6);
                        #endregion
                    }
                    iVol = (float)this.m_VolOffset6;
                    #endregion
                    break;
                #region LPC Hw voltage
                /*  Hw Cpu Core, */
                case 42:
                    #region 
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol1) != "")
                    {
                        #region Action to get Hw
                        // Monitor readings are multiplied by 100 here and divided by 100000 at the
                        // end, a net division by 1000: a reading of 1200 returns 1.2. This channel
                        // reads once, with no retry.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        #endregion
                    }
                    iVol = this.m_HWVol1 * 100;
                    #endregion
                    break;
                /*  Hw Cpu VccIO, */
                case 43:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol2) != "")
                    {
                        #region Action to get Hw
                        // Repeats while the reading is zero or negative. The counter check after
                        // each read allows at most seven reads, after which the last reading is
                        // kept even if still non-positive.
                        int dwRetry2 = 0;
                        do
                        {
                            // This channel's raw reading is doubled before caching, so a raw 600
                            // is stored as 1200 and returned as 1.2.
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (dwRetry2 > 5) { break; }
                            dwRetry2++;
                        } while (this.m_HWVol2 <= 0);
                        #endregion
                    }
                    iVol = this.m_HWVol2 * 100;
                    #endregion
                    break;
                /*  Hw DRAM, */
                case 44:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol3) != "")
                    {
                        #region Action to get Hw
                        int dwRetry3 = 0;
                        do
                        {
                            // Same seven-read retry loop. Cases 47 and 48 read register 0x86 as
                            // well, so all three report the same source.
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (dwRetry3 > 5) { break; }
                            dwRetry3++;

                        } while (this.m_HWVol3 <= 0);
                        #endregion
                    }
                    iVol = this.m_HWVol3 * 100;
                    #endregion
                    break;
                /*  Hw CPU IO, */
                case 45:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol4) != "")
                    {
                        #region Action to get Hw
                        int dwRetry4 = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (dwRetry4 > 5) { break; }
                            dwRetry4++;

                        } while (this.m_HWVol4 <= 0);
                        #endregion
                    }
                    iVol = this.m_HWVol4 * 100;
                    #endregion
                    break;
                /*  Hw CPU SA*/
                case 46:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol5) != "")
                    {
                        #region Action to get Hw
                        int dwRetry5 = 0;
                        do
                        {
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (dwRetry5 > 5) { break; }
                            dwRetry5++;

                        } while (this.m_HWVol5 <= 0);
                        #endregion
                    }
                    iVol = this.m_HWVol5 * 100;
                    #endregion
                    break;
                /*  Hw CPU GT, */
                case 47:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol6) != "")
                    {
                        #region Action to get Hw
                        int dwRetry6 = 0;
                        do
                        {
                            // Same loop and register as case 44; with SystemInfor returning empty
                            // for HardwareVol6 in this class, only the cached value is returned.
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (dwRetry6 > 5) { break; }
                            dwRetry6++;

                        } while (this.m_HWVol6 <= 0);
                        #endregion
                    }
                    iVol = this.m_HWVol6 * 100;
                    #endregion
                    break;
                /*  Hw CPU VCCST. */
                case 48:
                    #region
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HardwareVol7) != "")
                    {
                        #region Action to get Hw
                        int dwRetry7 = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (dwRetry7 > 5) { break; }
                            dwRetry7++;

                        } while (this.m_HWVol7 <= 0);
                        #endregion
                    }
                    iVol = this.m_HWVol7 * 100;
                    #endregion
                    break;
                #endregion
            }//Switch
            // Every case is scaled into the returned unit here, so tables and cached fields stay
            // in hundred-thousandths and a stored 120000 comes back as 1.2.
            iVol /= 100000;
            return iVol;
        }

        /*  select dlg by Vol */
        public override double getVolDefault(int Vol)
        {
            // Returns the default position in the item's table, as a double, or -1 when the item
            // is not handled or its default value is missing from the table. Unlike getVol,
            // nothing here is gated by SystemInfor.
            double def = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:  //Ring Ratio
                    def = 0;
                    break;

                case (int)SYSTEMINFOR.CPUMultiPliter:  //CPU Multiplier
                    int MaxNonTurboratio = 0, MinNonTurboratio = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio
                    // reported by the CPU service.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxNonTurboratio, ref MinNonTurboratio);
                    def = this.vt.Multiplier.IndexOf(MaxNonTurboratio);
                    break;

                case 0:  // GPU Ratio
                    if (this.SystemInfor((int)SYSTEMINFOR.GPUMultiPliter) != "")
                    {
                        int reg = 0;
                        // The current GPU ratio is read through a physical memory read at a fixed
                        // address, and its position in vt.GPURatio becomes the default. The item
                        // is gated by GPUMultiPliter, which SystemInfor reports as "1".
                        reg = Class_PELRAVELCommService.readMemory(0xFED15998u);  //Read the ADDRESS
                        def = this.vt.GPURatio.IndexOf(reg);
                    }

                    break;

                case (int)SYSTEMINFOR.CPUCoreVol:  // CPU Core Voltage
                    {
                        // A table whose first entry is negative has an automatic slot, and that
                        // slot becomes the default. vt.Vol1 as built here starts with -1, so this
                        // returns 0, not 121, the position of 120000. Indexing [0] requires the
                        // table to be built.
                        Int64 tmpDefault = 120000;
                        if (this.vt.Vol1[0] < 0) tmpDefault = -1;
                        def = this.vt.Vol1.IndexOf(tmpDefault);
                    }
                    break;

                case (int)SYSTEMINFOR.CPUIOVol:  // CPU IO Voltage
                    {
                        // vt.Vol2 has no -1 slot, so 105000 is found at (105000 - 60000) / 1000 =
                        // 45.
                        Int64 tmpDefault = 105000;
                        if (this.vt.Vol2[0] < 0) tmpDefault = -1;
                        def = this.vt.Vol2.IndexOf(tmpDefault);
                    }
                    break;

                case (int)SYSTEMINFOR.SAVol:  // SAVoltageOffset
                    // SMBus items default to the position of code 0, for example 35 in the SA
                    // table (95000).
                    def = this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.GTVol:  // GTVoltageOffset
                    def = this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.PCHVol:  // PCHVoltageOffset
                    def = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAMVol:  // DRAMVoltageOffset
                    def = this.vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    def = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                    // DDRRef2 and DDRRef3 default to code 128, the start of the upper run that
                    // buildRefVolTable2 sets to half the DRAM voltage. With DRAM at 120000 that is
                    // position 96, value 60000.
                    def = this.vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    def = this.vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPUGTVol:
                    {
                        Int64 tmpDefault = 100000;
                        if (this.vt.DDRRef5[0] < 0) tmpDefault = -1;
                        def = this.vt.DDRRef5.IndexOf(tmpDefault);
                    }
                    break;

                case (int)SYSTEMINFOR.GTVol2:
                    def = this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.PCHVol2:
                    // The PCH high table starts at code 128, so its default is position 0
                    // (105000).
                    def = this.vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAMVol3:
                    def = this.vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef9:
                    def = this.vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef10:
                    def = this.vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // All six offset items use vt.VolOffset2's position of value 0, which is 0
                    // because every offset table starts at 0.
                    def = this.vt.VolOffset2.IndexOf(0);
                    break;
            }
            return def;
        }
        #endregion
        #region IsWarningLevel

        /// <summary>
        /// Reports whether table position pos of item Vtype is at or above that item's upper
        /// threshold; FSB instead warns outside 97..103. pos must be a valid index of the table
        /// named in the case, or the indexer throws. Unlisted items, DDRRef9 and DDRRef10 among
        /// them, return false. Example: vt.Vol1 position 153 holds 60000 + 500 × 152 = 136000 and
        /// warns, while 152 does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)  //define the Voltage MAX level 
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // The FSB check is two-sided and strict, so 97 and 103 themselves do not warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) ret = true;
                    break;

                case (int)SYSTEMINFOR.CPUCoreVol:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.CPUIOVol:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.SAVol:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.GTVol:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.PCHVol:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAMVol:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.CPUGTVol:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.GTVol2:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.PCHVol2:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAMVol3:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // VolOffset1 and VolOffset2 share one check against vt.VolOffset2 and 5000.
                    // Since every offset table holds position × 100, position 50 is the first to
                    // warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) ret = true;
                    break;

                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // Offsets 4 to 6 all check vt.VolOffset4 against 20000, first reached at
                    // position 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) ret = true;
                    break;
            }
            return ret;
        }
        /* Key function */
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets the position range for item Vtype. minIndex is 0, and maxIndex is the position
            // of the table entry with the smallest GetVoltageDiscount score against the item's
            // *_Upper threshold. Unlisted items leave both refs untouched. The voltage cases call
            // First, which throws InvalidOperationException when the table is empty.
            string s = "";
            int iVol1, iVol2, iVol3, iVol4, iVol5, iVol6, iRef, iRef2, iRef4, iRef5, iRef6, iRef7, iRef8, iVolOff, iVolOff3, iVolOff4;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:   //FSB / Base clock (MHz)
                    // FSB bounds are looked up as exact values; if one is missing, the range
                    // widens to that end of the table.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower);
                    if (minIndex == -1) minIndex = 0;
                    // IndexOf on vt.FSB with a float means the list must hold 103 exactly for the
                    // upper bound to be found.
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper);
                    if (maxIndex == -1) maxIndex = vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.CPUCoreVol:  //CPU Core Voltage
                    // The string round trip through ToString and Convert.ToInt32 yields the same
                    // number as the other cases' cast. If 136000 itself scores lowest, maxIndex is
                    // 153.
                    s = vt.Vol1.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();

                    iVol1 = Convert.ToInt32(s);
                    if (vt.Vol1.IndexOf(iVol1) > -1) maxIndex = vt.Vol1.IndexOf(iVol1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPUIOVol:  //CPU IO Voltage          
                    // The chosen entry comes from the table itself, so IndexOf finds it. If 121000
                    // scores lowest, maxIndex is 61.
                    iVol2 = (int)vt.Vol2.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(iVol2) > -1) maxIndex = vt.Vol2.IndexOf(iVol2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SAVol:  //CPU System Agent Voltage
                    // For the SA table, 116000 is position 35 + 21 = 56, since code 0 at position
                    // 35 is 95000.
                    iVol3 = (int)vt.Vol3.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(iVol3) > -1) maxIndex = vt.Vol3.IndexOf(iVol3);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GTVol:  //GT Voltage
                    iVol4 = (int)vt.Vol4.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(iVol4) > -1) maxIndex = vt.Vol4.IndexOf(iVol4);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.PCHVol:  //PCH Voltage
                    // vt.Vol5 reaches 120000 at position 60, so 131000 is position 71; vt.Vol6's
                    // 146000 is position 86.
                    iVol5 = (int)vt.Vol5.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(iVol5) > -1) maxIndex = vt.Vol5.IndexOf(iVol5);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAMVol:  //DRAM Voltage
                    iVol6 = (int)vt.Vol6.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(iVol6) > -1) maxIndex = vt.Vol6.IndexOf(iVol6);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef:  //DDR Ref High Voltage
                    // The DDR Ref High upper run starts at position 126 with 250000, so 281000 is
                    // position 157.
                    iRef = (int)vt.DDRRef.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(iRef) > -1) maxIndex = vt.DDRRef.IndexOf(iRef);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef2:  //DDR Ref Voltage Offset
                case (int)SYSTEMINFOR.DDRRef3:
                    // DDRRef2 and DDRRef3 both use vt.DDRRef2 and 81000. With DRAM at 120000,
                    // 81000 is 42 steps of 500 into the upper run, position 96 + 42 = 138.
                    iRef2 = (int)vt.DDRRef2.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(iRef2) > -1) maxIndex = vt.DDRRef2.IndexOf(iRef2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef4:  //DDR Ref StartUp Voltage
                    iRef4 = (int)vt.DDRRef4.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(iRef4) > -1) maxIndex = vt.DDRRef4.IndexOf(iRef4);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPUGTVol:  //CPU GT Voltage
                    // vt.DDRRef5 has vt.Vol1's layout, so 136000 is position 153.
                    iRef5 = (int)vt.DDRRef5.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(iRef5) > -1) maxIndex = vt.DDRRef5.IndexOf(iRef5);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GTVol2:  //GT High Voltage
                    iRef6 = (int)vt.DDRRef6.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(iRef6) > -1) maxIndex = vt.DDRRef6.IndexOf(iRef6);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.PCHVol2:  //PCH High Voltage
                    // PCH high is 105000 + 1000 per position, so 121000 is position 16.
                    iRef7 = (int)vt.DDRRef7.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(iRef7) > -1) maxIndex = vt.DDRRef7.IndexOf(iRef7);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAMVol3:  //DRAM High Voltage
                    iRef8 = (int)vt.DDRRef8.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(iRef8) > -1) maxIndex = vt.DDRRef8.IndexOf(iRef8);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VolOffset1:  //CPU Core VID Voltage Offset            
                case (int)SYSTEMINFOR.VolOffset2:  //CPU IO Voltage Offset
                    // Offset items fall back to the last position, not 0, when the entry is not
                    // found. 5000 is position 50.
                    iVolOff = (int)vt.VolOffset1.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(iVolOff) > -1) maxIndex = vt.VolOffset1.IndexOf(iVolOff);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VolOffset3:  // CPU SA Voltage Offset
                    iVolOff3 = (int)vt.VolOffset3.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(iVolOff3) > -1) maxIndex = vt.VolOffset3.IndexOf(iVolOff3);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VolOffset4:  //CPU GT Voltage Offset
                case (int)SYSTEMINFOR.VolOffset5:  //PCH Voltage Offset
                case (int)SYSTEMINFOR.VolOffset6:  //DRAM Voltage Offset
                    // 20000 is position 200 of the 991-entry offset table.
                    iVolOff4 = (int)vt.VolOffset4.OrderBy<long, int>(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(iVolOff4) > -1) maxIndex = vt.VolOffset4.IndexOf(iVolOff4);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        #endregion
        #region Build Table

        /// <summary>
        /// Builds vt.Vol1 as a leading -1 slot followed by 60000 to 152000 in steps of 500, 186
        /// entries; position = 1 + (value - 60000) / 500. Nothing is cleared first, so a second
        /// call appends a second copy.
        /// </summary>
        private void buildVolTable1() //CPU Core voltage
        {
            long Vol1TableLowerBound = 60000;
            long Vol1TableUpperBound = 152000;
            long register = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                // The do-while stops only when register equals the upper bound exactly, so the
                // bound must stay the lower bound plus a whole number of 500 steps.
                register = Vol1TableLowerBound + 500 * i;
                vt.Vol1.Add(register);
                i++;
            } while (register != Vol1TableUpperBound);
        }


        /// <summary>
        /// vt.Vol2 runs from 60000 to 200000 in steps of 1000, 141 entries with no -1 slot. The
        /// same exact-bound rule keeps the loop finite.
        /// </summary>
        private void buildVolTable2() //CPU IO voltage
        {
            long Vol2TableLowerBound = 60000;
            long Vol2TableUpperBound = 200000;
            long register = 0;
            int i = 0;
            do
            {
                register = Vol2TableLowerBound + 1000 * i;
                vt.Vol2.Add(register);
                i++;
            } while (register != Vol2TableUpperBound);
        }

        /// <summary>
        /// Fills the SA lists in step: Vol3ToSMBVal holds the code to write and Vol3 the value at
        /// the same position. Codes 163 down to 129 give 60000..94000 and codes 0 up to 105 give
        /// 95000..200000, so values rise by 1000 per position across the jump from code 129 to 0.
        /// </summary>
        private void buildVolTable3()//System agent voltage
        {
            #region SA

            int pos1 = 163;

            //smi 0x20 0x02
            for (; pos1 >= 129; pos1--)
            {
                vt.Vol3ToSMBVal.Add(pos1);
                // (pos1 - 163) × 34000 / -34 equals (163 - pos1) × 1000. The multiplication comes
                // before the division, so the integer division is exact. Example: code 150 gives
                // 73000.
                vt.Vol3.Add((long)(60000) + System.Math.Abs(((pos1 - 163) * ((long)20000 - ((long)(-14000))) / (long)-34)));
            }

            pos1 = 0;
            for (; pos1 <= 105; pos1++)
            {
                vt.Vol3ToSMBVal.Add(pos1);
                // pos1 × 105000 / 105 is 1000 × pos1, so code 105 gives 200000.
                vt.Vol3.Add((long)((95000) + System.Math.Abs(pos1 * ((long)55000 - ((long)(-50000))) / (long)105)));
            }
            #endregion

        }

        /// <summary>
        /// Codes 168 down to 129 give 60000..99000 and codes 0 up to 100 give 100000..200000, 141
        /// entries. DDRRef4, DDRRef6 and DDRRef8 are built the same way.
        /// </summary>
        private void buildVolTable4()//Graphic HIGH voltage
        {
            int pos1 = 168;

            //smi 0x2a 0x02
            for (; pos1 >= 129; pos1--)
            {
                vt.Vol4ToSMBVal.Add(pos1);
                // (pos1 - 168) × 39000 / -39 is (168 - pos1) × 1000, so code 150 gives 78000.
                vt.Vol4.Add((long)(60000) + System.Math.Abs(((pos1 - 168) * ((long)20000 - ((long)(-19000))) / (long)-39)));
            }

            pos1 = 0;
            for (; pos1 <= 100; pos1++)
            {
                vt.Vol4ToSMBVal.Add(pos1);
                vt.Vol4.Add((long)((100000) + System.Math.Abs(pos1 * ((long)50000 - ((long)(-50000))) / (long)100)));
            }

        }

        /// <summary>
        /// Codes 188 down to 129 give 60000..119000 and codes 0 up to 30 give 120000..150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5()//Graphic LOW voltage
        {
            int pos1 = 188;


            //smi 0x26 0x03
            for (; pos1 >= 129; pos1--)
            {
                vt.Vol5ToSMBVal.Add(pos1);
                // Here the divisor -59 is an int literal, but the long 30000 term already makes
                // the expression long, so (188 - pos1) × 1000 results as in the other builders.
                vt.Vol5.Add((long)(60000) + System.Math.Abs(((pos1 - 188) * ((long)30000 - ((long)(-29000))) / -59)));
            }

            pos1 = 0;
            for (; pos1 <= 30; pos1++)
            {
                vt.Vol5ToSMBVal.Add(pos1);
                vt.Vol5.Add((long)((120000) + System.Math.Abs(pos1 * ((long)30000 - ((long)(0))) / (long)30)));
            }


        }
        /// <summary>
        /// Same lower run as vt.Vol5 (codes 188..129). The upper run takes codes 0..100 to
        /// 120000..220000, 161 entries in all.
        /// </summary>
        private void buildVolTable6()//DDR IO voltage
        {
            int pos1 = 188;

            //smi 0x26 0x01
            for (; pos1 >= 129; pos1--)
            {
                vt.Vol6ToSMBVal.Add(pos1);
                vt.Vol6.Add((long)(60000) + System.Math.Abs(((pos1 - 188) * ((long)30000 - ((long)(-29000))) / -59)));
            }


            pos1 = 0;
            for (; pos1 <= 100; pos1++)
            {
                vt.Vol6ToSMBVal.Add(pos1);
                // pos1 × 100000 / 100 is 1000 × pos1, so code 100 gives 220000, the table's top.
                vt.Vol6.Add((long)((120000) + System.Math.Abs(pos1 * ((long)100000 - ((long)(0))) / (long)100)));
            }
        }
        /// <summary>
        /// Position, code and value are tied: code i and value i × 100, from 0 to 99000 in 991
        /// entries. The six offset builders differ only in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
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
            for (int i = 0; i <= 990; i++)//PCH
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()//DRAM
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Builds the tables for one index, skipping each voltage item whose SystemInfor is empty,
        /// so an item's table exists only if the item was offered at construction. As SystemInfor
        /// is written in this class, that leaves vt.Vol6 and vt.DDRRef7, plus vt.Vol1 and
        /// vt.DDRRef5 when sMB contains "Z3".
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                /*GPU Ratio*/
                case 0:
                    // Ratio tables come from the CPU object and are built only while empty, so
                    // repeat calls keep the existing entries.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                /*Ring Ratio*/
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                /*CPU Multi*/
                case (int)SYSTEMINFOR.CPUMultiPliter:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                /*FSB */
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);     //Cpu Frequency   
                    break;

                /*Build CPU core VID Voltage*/
                case (int)SYSTEMINFOR.CPUCoreVol:
                    // The table is built only when the item has a label, which is also the
                    // condition getVol and setVol check before touching the table.
                    if (this.SystemInfor((int)SYSTEMINFOR.CPUCoreVol) != "")
                        this.buildVolTable1();
                    break;

                /*Build CPU IO Voltage*/
                case (int)SYSTEMINFOR.CPUIOVol:
                    if (this.SystemInfor((int)SYSTEMINFOR.CPUIOVol) != "")
                        this.buildVolTable2();
                    break;


                /*Build CPU System Agent Voltage*/
                case (int)SYSTEMINFOR.SAVol:
                    if (this.SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                        this.buildVolTable3();
                    break;

                /*Build CPU Graphics High Voltage */
                case (int)SYSTEMINFOR.GTVol:
                    if (this.SystemInfor((int)SYSTEMINFOR.GTVol) != "")
                        this.buildVolTable4();
                    break;

                /*Build CPU Graphics Low Voltage */
                case (int)SYSTEMINFOR.PCHVol:
                    if (this.SystemInfor((int)SYSTEMINFOR.PCHVol) != "")
                        this.buildVolTable5();
                    break;

                /*Build DRAM Voltage*/
                case (int)SYSTEMINFOR.DRAMVol:
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                        this.buildVolTable6();
                    break;

                /*Build DDR Ref High Voltage */
                case (int)SYSTEMINFOR.DDRRef:
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                        buildRefVolTable();
                    break;

                // buildRefVolTable2 reads the live DRAM position through getVol and indexes
                // vt.Vol6, so it needs vt.Vol6 filled and the DRAM bus readable.
                case (int)SYSTEMINFOR.DDRRef2:  /*Build DDR Ref Initial Voltage */
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DDRRef3: /*Build DDR ref rail voltage */
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DDRRef4:  /*Build DDR Ref StartUp Voltage*/
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.CPUGTVol: /*Build CPU GT Voltage */
                    if (this.SystemInfor((int)SYSTEMINFOR.CPUGTVol) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.GTVol2: /*Build GT High Voltage*/
                    if (this.SystemInfor((int)SYSTEMINFOR.GTVol2) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.PCHVol2:/*Build PCH High Voltage*/
                    if (this.SystemInfor((int)SYSTEMINFOR.PCHVol2) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.DRAMVol3:/*Build DRAM High Voltage*/
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAMVol3) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.DDRRef9:  /*Build DDR ref rail voltage */
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef9) != "")
                        buildRefVolTable9();
                    break;

                case (int)SYSTEMINFOR.DDRRef10: /*Build CA Rail Voltage*/
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef10) != "")
                        buildRefVolTable10();
                    break;

                /*Build CPU Core Voltage Offset*/
                case (int)SYSTEMINFOR.VolOffset1:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;

                /*Build CPU IO Voltage Offset*/
                case (int)SYSTEMINFOR.VolOffset2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;

                /*Build CPU system agent Voltage offset*/
                case (int)SYSTEMINFOR.VolOffset3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;

                /*Build Graphics High Voltage offset*/
                case (int)SYSTEMINFOR.VolOffset4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;

                /*Build Graphics Low Voltage Offset*/
                case (int)SYSTEMINFOR.VolOffset5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;

                /*Build DRAM Voltage Offset*/
                case (int)SYSTEMINFOR.VolOffset6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;

                /*Build Fan speed*/
                case (int)SYSTEMINFOR.CPU_Fan_Speedx100: /*Cpu Fan Threshold*/
                    {
                        // Appends the threshold labels "100 rpm" to "5000 rpm", 50 entries, to
                        // csFanThreshold.
                        string fan_speed;
                        for (int i = 1; i <= 50; i++)
                        {
                            fan_speed = (i * 100) + " rpm";
                            this.csFanThreshold.Add(fan_speed);
                        }
                    }
                    break;

                /*Define Cpu/SysFan Control*/
                case 59:
                // Indexes 59 and 60 both append the same four duty labels, so building both leaves
                // eight entries; the constructor's 0..31 loop reaches neither.
                case 60:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }
        /* CPU DDR Ref voltage*/
        private void buildRefVolTable()
        {
            #region DDR Ref HIGH

            // DDR Ref High lists: codes 254 down to 129 give 124000..249000 and codes 0 up to 127
            // give 250000..377000, 1000 per position, 254 entries.
            int pos1 = 254;

            for (; pos1 >= 129; pos1--)
            {
                vt.DDRRefToSMBVal.Add(pos1);
                // (pos1 - 254) × 125000 / -125 is (254 - pos1) × 1000, so code 200 gives 178000.
                vt.DDRRef.Add((long)(124000) + System.Math.Abs(((pos1 - 254) * ((long)25000 - ((long)(-100000))) / (long)-125)));
            }
            pos1 = 0;
            for (; pos1 <= 127; pos1++)
            {
                vt.DDRRefToSMBVal.Add(pos1);
                vt.DDRRef.Add((long)((250000) + System.Math.Abs(pos1 * ((long)127000 - ((long)(0))) / (long)127)));
            }
            #endregion

        }
        /* CPU DDR Ref voltage*/
        private void buildRefVolTable2()
        {
            #region DDR Initial
            // pos1 starts at 0, from the enum member VOL1_PORT, and getVol overwrites it with the
            // DRAM position.
            int pos1 = (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT;
            long i = 0;
            // Reads the live DRAM code, so this table is built around the DRAM voltage at the
            // moment of building, not a constant.
            getVol(11, ref pos1, true);
            // A position of -1, meaning the DRAM code is not in the table, falls back to 60000.
            // Example: DRAM at 120000 gives lbaseVol 60000, so end1 is 59500 and end2 is 60000.
            long lbaseVol = (long)(pos1 >= 0 ? vt.Vol6[pos1] / 2 : (long)60000);

            long start1 = 1;
            long end1 = lbaseVol - 500;
            long start2 = 128;
            long end2 = lbaseVol;
            // Unlike the other builders, this one clears both lists first, so it can be re-run
            // when the DRAM voltage changes.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Lower-run length: (59500 - 12000) / 500 + 1 = 96. Codes 96 down to 1 therefore map
            // to 12000..59500, and i keeps 96 as the run's top for the formula.
            pos1 = (int)((end1 - (12000)) / 500) + 1;
            i = pos1;

            for (; pos1 >= start1; pos1--)
            {
                // Codes above 127 are clamped so the lower run stays below the 128 marker. With a
                // DRAM voltage high enough to push the run past 127, several positions share code
                // 127, and a code lookup returns the first of them.
                vt.DDRRef2ToSMBVal.Add(pos1 > 127 ? 127 : pos1);
                // In the example, (pos1 - 96) × 47500 / (1 - 96) is (96 - pos1) × 500, so code 96
                // gives 12000 and code 1 gives 59500.
                vt.DDRRef2.Add((long)(12000) + System.Math.Abs(((pos1 - i) * (end1 - ((long)12000)) / (start1 - i))));
            }
            // Upper run: in the example pos2 = (123500 - 60000) / 500 + 128 = 255, so codes
            // 128..255 map to 60000..123500 in steps of 500.
            int pos2 = (int)((123500 - end2) / 500) + (int)start2;
            pos1 = (int)start2;
            for (; pos1 <= pos2; pos1++)
            {
                // Codes above 254 are clamped. In the example, code 255 is written as 254, so the
                // last two positions share code 254.
                vt.DDRRef2ToSMBVal.Add(pos1 > 254 ? 254 : pos1);
                vt.DDRRef2.Add((long)((end2) + System.Math.Abs((pos1 - start2) * ((long)123500 - ((long)end2)) / (pos2 - start2))));

            }

            #endregion
        }
        /* CPU DDR Ref voltage*/
        private void buildRefVolTable3()
        {
            #region DDR Rail

            // Fills the DDRRef3 lists with the layout buildRefVolTable2 produces for DRAM at
            // 120000, but as constants. Codes 96..1 give 12000..59500 and codes 128..255 give
            // 60000..123500, 500 per position.
            int pos1 = 96;

            for (; pos1 >= 1; pos1--)
            {
                vt.DDRRef3ToSMBVal.Add(pos1);
                vt.DDRRef3.Add((long)(12000) + System.Math.Abs(((pos1 - 96) * ((long)59500 - ((long)(12000))) / (long)-95)));
            }

            pos1 = 128;
            for (; pos1 <= 255; pos1++)
            {
                vt.DDRRef3ToSMBVal.Add(pos1);
                vt.DDRRef3.Add((long)((60000) + System.Math.Abs((pos1 - 128) * ((long)123500 - ((long)60000)) / (long)127)));
            }

            #endregion
        }
        /* CPU DDR Ref voltage*/
        private void buildRefVolTable4()
        {
            #region DDR StartUp

            // Same layout as vt.Vol4: codes 168..129 give 60000..99000 and codes 0..100 give
            // 100000..200000.
            int pos1 = 168;

            //smi 0x2a 0x01
            for (; pos1 >= 129; pos1--)
            {
                vt.DDRRef4ToSMBVal.Add(pos1);
                vt.DDRRef4.Add((long)(60000) + System.Math.Abs(((pos1 - 168) * ((long)20000 - ((long)(-19000))) / (long)-39)));
            }

            pos1 = 0;
            for (; pos1 <= 100; pos1++)
            {
                vt.DDRRef4ToSMBVal.Add(pos1);
                vt.DDRRef4.Add((long)((100000) + System.Math.Abs(pos1 * ((long)50000 - ((long)(-50000))) / (long)100)));
            }
            #endregion

        }

        private void buildRefVolTable5()
        {
            #region CPU GT voltage (Offset + VID + LN or Bypass)
            // Same layout as vt.Vol1: a -1 slot, then 60000 to 152000 in steps of 500. The
            // do-while needs the bound to be an exact step from the lower bound.
            long Vol5TableLowerBound = 60000;
            long Vol5TableUpperBound = 152000;
            long register = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                register = Vol5TableLowerBound + 500 * i;
                vt.DDRRef5.Add(register);
                i++;
            } while (register != Vol5TableUpperBound);
            #endregion

        }

        private void buildRefVolTable6()
        {
            #region GT high voltage
            // GT High uses the vt.Vol4 layout; buildRefVolTable8 below repeats it for DRAM High.
            int pos1 = 168;
            for (; pos1 >= 129; pos1--)
            {
                vt.DDRRef6ToSMBVal.Add(pos1);
                vt.DDRRef6.Add((long)(60000) + System.Math.Abs(((pos1 - 168) * ((long)20000 - ((long)(-19000))) / (long)-39)));
            }

            pos1 = 0;
            for (; pos1 <= 100; pos1++)
            {
                vt.DDRRef6ToSMBVal.Add(pos1);
                vt.DDRRef6.Add((long)((100000) + System.Math.Abs(pos1 * ((long)50000 - ((long)(-50000))) / (long)100)));
            }

            #endregion
        }

        private void buildRefVolTable7()
        {
            #region PCH high voltage
            // Single run: codes 128..163 give 105000..140000, 1000 per code, 36 entries. Code 0
            // never appears, which is why getVol folds a read of 0 into 128.
            int pos1;

            //smi 0x26 0x02
            for (pos1 = 128; pos1 <= 163; pos1++)
            {
                vt.DDRRef7ToSMBVal.Add(pos1);
                // (pos1 - 128) × 35000 / 35 is 1000 per code, so code 150 gives 127000.
                vt.DDRRef7.Add((long)((105000) + System.Math.Abs((pos1 - 128) * ((long)50000 - ((long)(15000))) / (long)35)));
            }
            #endregion
        }

        private void buildRefVolTable8()
        {
            #region DRAM high voltage
            // Same vt.Vol4 layout, for the DRAM High lists read from device 0x20, register 0x3.
            int pos1 = 168;

            for (; pos1 >= 129; pos1--)
            {
                vt.DDRRef8ToSMBVal.Add(pos1);
                vt.DDRRef8.Add((long)(60000) + System.Math.Abs(((pos1 - 168) * ((long)20000 - ((long)(-19000))) / (long)-39)));
            }

            pos1 = 0;
            for (; pos1 <= 100; pos1++)
            {
                vt.DDRRef8ToSMBVal.Add(pos1);
                vt.DDRRef8.Add((long)((100000) + System.Math.Abs(pos1 * ((long)50000 - ((long)(-50000))) / (long)100)));
            }
            #endregion
        }
        private void buildRefVolTable9()
        {
            #region DDR Rail
            // Same layout as the SA table: codes 163..129 give 60000..94000 and codes 0..105 give
            // 95000..200000.
            int pos1 = 163;

            //smi 0x2a 0x03
            for (; pos1 >= 129; pos1--)
            {
                vt.DDRRef9ToSMBVal.Add(pos1);
                vt.DDRRef9.Add((long)(60000) + System.Math.Abs(((pos1 - 163) * ((long)20000 - ((long)(-14000))) / (long)-34)));
            }

            pos1 = 0;
            for (; pos1 <= 105; pos1++)
            {
                vt.DDRRef9ToSMBVal.Add(pos1);
                vt.DDRRef9.Add((long)((95000) + System.Math.Abs(pos1 * ((long)55000 - ((long)(-50000))) / (long)105)));
            }
            #endregion

        }
        private void buildRefVolTable10()
        {
            #region CA Rail
            // Codes 138 down to 129 give 320000..329000 and codes 0 up to 80 give 330000..410000,
            // 91 entries.
            int pos1 = 138;

            //smi 0x26 0x01
            for (; pos1 >= 129; pos1--)
            {
                vt.DDRRef10ToSMBVal.Add(pos1);
                // (pos1 - 138) × 9000 / -9 is (138 - pos1) × 1000, so code 130 gives 328000.
                vt.DDRRef10.Add((long)(320000) + System.Math.Abs(((pos1 - 138) * ((long)10000 - ((long)(1000))) / (long)-9)));
            }

            pos1 = 0;
            for (; pos1 <= 80; pos1++)
            {
                vt.DDRRef10ToSMBVal.Add(pos1);
                vt.DDRRef10.Add((long)((330000) + System.Math.Abs(pos1 * ((long)80000 - ((long)(0))) / (long)80)));
            }
            #endregion
        }
        #endregion

        /*  select fun.by Vol */
        public override void setVol(int Vol, int pos)
        {
            // Applies table position pos of item Vol through the matching setter or SMBus write.
            // pos must be a valid index of the list used, or the indexer throws. Every SMBus write
            // sends the list's code, except that code 128 is sent as 0, mirroring the 128/0
            // folding in getVol.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio://Ring Ratio
                    // Passes the ratio value at pos, not the position, to setRingMutilper.
                    if (this.SystemInfor((int)SYSTEMINFOR.RingRatio) != "") this.setRingMutilper(this.vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUCoreVol://CPU Core Voltage (Offset + VID + LN or Bypass)
                    if (this.SystemInfor((int)SYSTEMINFOR.CPUCoreVol) != "")
                    {
                        // The core voltage is applied both as core and as ring voltage, and then
                        // VOL/CPU is set to "on" so getVol reads the value back from
                        // getVCoreOffset rather than the BIOS. A position holding -1 passes -1 to
                        // both setters.
                        this.setVol1((int)this.vt.Vol1[pos]);
                        setRingVol((int)this.vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");

                    }
                    break;

                case (int)SYSTEMINFOR.CPUIOVol://CPU IO Voltage
                    // The table value is divided by 100 for setVolReg, the inverse of the × 100 in
                    // getVol: 105000 is written as 1050.
                    if (this.SystemInfor((int)SYSTEMINFOR.CPUIOVol) != "") this.m_OC_SmBus.setVolReg(0x20, ((int)this.vt.Vol2[pos] / 100));
                    break;

                case (int)SYSTEMINFOR.SAVol://CPU SA Voltage
                    // For the SA table code 128 never occurs, so the 128-to-0 branch leaves these
                    // codes unchanged.
                    if (this.SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, this.vt.Vol3ToSMBVal[pos] == 128 ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.GTVol://GT Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.GTVol) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 0x02, this.vt.Vol4ToSMBVal[pos] == 128 ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.PCHVol://PCH Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.PCHVol) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, this.vt.Vol5ToSMBVal[pos] == 128 ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAMVol://DRAM Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                    {
                        // Moves DRAM from its current position to pos in steps of at most five
                        // positions (5000 in the table unit), writing each intermediate code.
                        // Example: from 10 to 22 it writes positions 15, 20 and 22; from 22 to 10
                        // it writes 17, 12 and 10.
                        int posDRAM = 0;
                        getVol(11, ref posDRAM, true);
                        // If the current code is not in the table, the ramp starts at the target
                        // and writes it once.
                        if (posDRAM < 0)
                            posDRAM = pos;
                        // Equal positions take this branch and write the target once.
                        if (pos >= posDRAM)
                        {
                            while (true)
                            {
                                // The last step is clamped to pos, so the loop ends exactly on the
                                // target and its break condition is met.
                                posDRAM = (pos > (posDRAM + 5)) ? (posDRAM + 5) : pos;

                                Class_MSISMBService.ByteWrite(0x26, 0x01, this.vt.Vol6ToSMBVal[posDRAM] == 128 ? 0 : this.vt.Vol6ToSMBVal[posDRAM]);
                                if (pos == posDRAM) { break; }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward mirror of the ramp, clamped at pos the same way.
                                posDRAM = (pos < (posDRAM - 5)) ? (posDRAM - 5) : pos;

                                Class_MSISMBService.ByteWrite(0x26, 0x01, this.vt.Vol6ToSMBVal[posDRAM] == 128 ? 0 : this.vt.Vol6ToSMBVal[posDRAM]);
                                if (pos == posDRAM) { break; }
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDRRef:// DDR Ref High Voltage
                    // The GPIO call runs before the SystemInfor check, so it happens even when the
                    // item has no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);  // Lpc bypass Hw 
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef) != "") Class_MSISMBService.ByteWrite(0x28, 0x03, this.vt.DDRRefToSMBVal[pos] == 128 ? 0 : this.vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef2://DDR Ref Initial Voltage
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);  // Lpc bypass Hw 
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef2) != "") Class_MSISMBService.ByteWrite(0x28, 0x01, this.vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef3://DDR Ref Rail Voltage
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);  // Lpc bypass Hw 
                    // Writes register 0x2 using the DDRRef2 code list, matching getVol case 19.
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef3) != "") Class_MSISMBService.ByteWrite(0x28, 0x02, this.vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef4://DDR Ref StartUp Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef4) != "") Class_MSISMBService.ByteWrite(0x2a, 0x01, this.vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUGTVol://CPU GT Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.CPUGTVol) != "")
                    {
                        // Sets VOL/GPU to "on" so getVol then takes the value from getGTOffset
                        // instead of the BIOS.
                        this.setGTVol((int)this.vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.GTVol2://GT High Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.GTVol2) != "") Class_MSISMBService.ByteWrite(0x2a, 0x03, this.vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.PCHVol2://PCH High Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.PCHVol2) != "") Class_MSISMBService.ByteWrite(0x26, 0x02, this.vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAMVol3://DRAM High Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.DRAMVol3) != "") Class_MSISMBService.ByteWrite(0x20, 0x03, this.vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef9://DDR Ref Rail Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef9) != "") Class_MSISMBService.ByteWrite(0x2a, 0x03, this.vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef10://CA Rail Voltage
                    if (this.SystemInfor((int)SYSTEMINFOR.DDRRef10) != "") Class_MSISMBService.ByteWrite(0x26, 0x01, this.vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : this.vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VolOffset1://CPU Core VID Voltage Offset
                    // The rail numbers passed to setVolOffset match getVol: 0 core, 2 IO, 1 SA, 3
                    // GT, 4 PCH and 5 DRAM. The value passed is position × 100.
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset1) != "") setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.VolOffset2://CPU IO Voltage Offset
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset2) != "") this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.VolOffset3://CPU SA Voltage Offset
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset3) != "") this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.VolOffset4://CPU GT Voltage Offset
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset4) != "") setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.VolOffset5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset5) != "") setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    break;


                case (int)SYSTEMINFOR.VolOffset6://DRAM Voltage Offset
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset6) != "") this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    break;

                default:
                    break;
            }
        }

        //////////    System Information     /////////////////////
        public override String SystemInfor(Int32 info, int index = 0)
        {
            // Returns a label for item info, or an empty string. The constructor, getVol and
            // setVol skip an item whose label is empty. Cases with a bare break keep the empty
            // string, and the index parameter is not read.
            String str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPUManufacturer:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.MBManufacturer:
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.IGPUManufacturer:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.ECManufacturer:
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.SIOVender:
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIOModel:
                    str = GetSuperIO();
                    break;
                #region Frequnency
                case (int)SYSTEMINFOR.RingRatio:    //Ring Ratio
                    {
                        // Ring Ratio is hidden while CPU.LockMailBox() returns true, so this
                        // answer can change between calls.
                        if (this.CPU.LockMailBox())
                            str = "";
                        else
                            str = "Ring Ratio";
                    }
                    break;
                case (int)SYSTEMINFOR.CPUMultiPliter:   //CPU Multiplier
                    str = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPUMultiPliter:   //GPU Multiplier
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.IGPU_Multiplier:   //IGPU Multiplier
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.FSB:  //FSB
                    // FSB, CPU Core and CPU GT are offered only when the board string sMB contains
                    // "Z3".
                    if (sMB.Contains("Z3"))
                        str = "Base Clock (MHz)";
                    else
                        str = "";
                    break;

                case (int)SYSTEMINFOR.IGPU_Frequency:   //IGPU Frequency
                    str = "1";
                    break;

                case 39:
                    str = "1";
                    break;
                #endregion

                #region Voltage
                case (int)SYSTEMINFOR.CPUCoreVol:   //CPU voltage
                    if (sMB.Contains("Z3"))
                        str = "CPU Core voltage";
                    else
                        str = "";
                    break;
                case (int)SYSTEMINFOR.CPUIOVol:   //CPU I/O voltage
                    break;
                case (int)SYSTEMINFOR.SAVol:      //System Agent voltge
                    break;
                case (int)SYSTEMINFOR.GTVol:
                    break;
                case (int)SYSTEMINFOR.PCHVol:      //CPU Graphics Low voltage
                    break;
                case (int)SYSTEMINFOR.DRAMVol:         //DRAM voltage
                    // DRAM voltage is offered unconditionally, so vt.Vol6 is built on every
                    // construction.
                    str = "DRAM voltage";
                    break;
                case 16:
                    str = "DDR VREF";         //DDR REF
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    break;
                case (int)SYSTEMINFOR.CPUGTVol:      //CPU GT voltage
                    if (sMB.Contains("Z3"))
                        str = "GT voltage";
                    else
                        str = "";
                    break;
                case (int)SYSTEMINFOR.GTVol2:
                    break;
                case (int)SYSTEMINFOR.PCHVol2:
                    // PCH High is offered unconditionally, so vt.DDRRef7 is always built.
                    str = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DRAMVol3:
                    break;
                case (int)SYSTEMINFOR.DDRRef9:
                    break;
                case (int)SYSTEMINFOR.DDRRef10:
                    break;
                case (int)SYSTEMINFOR.VolOffset1:  //CPU Core VID Voltage Offset   
                    break;
                case (int)SYSTEMINFOR.VolOffset2:  //CPU IO Voltage  Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset3:  //CPU SA Voltage Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset4:  //CPU GT Voltage Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset5:  //PCH Voltage Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset6:  //DRAM Voltage Offset
                    break;
                #endregion
                #region HW VOL
                case (int)SYSTEMINFOR.HardwareVol1:  //Voltages Hw Monitor
                    break;

                case (int)SYSTEMINFOR.HardwareVol2:  //Voltages Hw Monitor
                    str = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.HardwareVol3:
                    str = "CPU IO voltage";
                    break;

                case (int)SYSTEMINFOR.HardwareVol4:
                    str = "CPU SA voltage";
                    break;

                case (int)SYSTEMINFOR.HardwareVol5:
                    str = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.HardwareVol6:
                    break;

                case (int)SYSTEMINFOR.HardwareVol7:
                    break;
                #endregion HW VOL
                #region Temp
                case (int)SYSTEMINFOR.CPU_Fan_Speedx100:
                    break;

                case (int)SYSTEMINFOR.CPUTemperature:   //CPU temperture
                    str = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPUFan2Temperature:   //CPU fan2 temperture
                    break;

                case (int)SYSTEMINFOR.SYSFanTemperature:   //SYS fan temperture
                    str = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.Temperature5:   //Temperature5
                    break;

                case (int)SYSTEMINFOR.Temperature6:   //Temperature6
                    break;

                case (int)SYSTEMINFOR.Temperature7:   //Temperature7
                    break;

                case (int)SYSTEMINFOR.MBTemputure:     //MB Temputure
                    break;

                case 76:
                    str = "1";
                    break;

                case 77:
                    if (sMB.Contains("Z3"))
                        str = "1";
                    else
                        str = "";
                    break;

                case 81:
                    str = "CPU";
                    break;

                case (int)SYSTEMINFOR.CPUSocket:    //CPU Socket
                    str = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.SYSTemperature:    //SYS Socket
                    str = "System";
                    break;

                case (int)SYSTEMINFOR.Set_Temperature:    //SYS Temp Set
                    break;

                #endregion
                case (int)SYSTEMINFOR.Audio:
                    str = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LAN:
                    break;
                case (int)SYSTEMINFOR.Vram:
                    str = "Realtek";
                    break;
                case (int)SYSTEMINFOR.WAN:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.GAMING_ON_OF:
                    {
                        // Bit 7 of the get_NewBios byte turns the item on.
                        byte reg = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        str = (reg >> 7 == 1) ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.FSTE_ON_OFF:
                    {
                        byte reg = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 0x40 first means reg >> 6 is either 0 or 1, so bit 6 alone
                        // decides.
                        reg &= 0x40;
                        str = (reg >> 6 == 1) ? "1" : "";
                    }
                    break;
            }
            return str;
        }

        public override String OC_HW_Item(Int32 info)
        {
            // Returns the dialog label for item info. For the items both methods handle, it mostly
            // uses SystemInfor's visibility conditions, with localized strings from the WPF
            // application resources in place of fixed text. Items not listed, FSB among them,
            // return an empty string.
            String str = "";
            switch (info)
            {
                #region Frequnency - Dialog
                case (int)SYSTEMINFOR.RingRatio:    //Ring Ratio
                    {
                        // Application.Current must exist when this runs, and FindResource throws
                        // if the key is missing.
                        if (this.CPU.LockMailBox())
                            str = "";
                        else
                            str = (String)Application.Current.FindResource("m_Ringratio");
                    }
                    break;

                #endregion 
                #region Voltage - Dialog
                case (int)SYSTEMINFOR.CPUCoreVol:   //CPU voltage
                    if (sMB.Contains("Z3"))
                        str = (String)Application.Current.FindResource("m_CPUCore_V");
                    else
                        str = "";
                    break;
                case (int)SYSTEMINFOR.CPUIOVol:   //CPU I/O voltage
                    break;
                case (int)SYSTEMINFOR.SAVol:      //System Agent voltge
                    break;
                case (int)SYSTEMINFOR.GTVol:
                    break;
                case (int)SYSTEMINFOR.PCHVol:      //CPU Graphics Low voltage
                    break;
                case (int)SYSTEMINFOR.DRAMVol:         //DRAM voltage
                    // DRAM and HardwareVol2 share the m_DRAM_V resource, so both show the same
                    // label.
                    str = (String)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16:
                    str = "DDR VREF";         //DDR REF
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    break;
                case (int)SYSTEMINFOR.CPUGTVol:      //CPU GT voltage
                    if (sMB.Contains("Z3"))
                        str = (String)Application.Current.FindResource("m_GT_V");
                    else
                        str = "";
                    break;
                case (int)SYSTEMINFOR.GTVol2:
                    break;
                case (int)SYSTEMINFOR.PCHVol2:
                    str = (String)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.DRAMVol3:
                    break;
                case (int)SYSTEMINFOR.DDRRef9:
                    break;
                case (int)SYSTEMINFOR.DDRRef10:
                    break;
                case (int)SYSTEMINFOR.VolOffset1:  //CPU Core VID Voltage Offset   
                    break;
                case (int)SYSTEMINFOR.VolOffset2:  //CPU IO Voltage  Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset3:  //CPU SA Voltage Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset4:  //CPU GT Voltage Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset5:  //PCH Voltage Offset
                    break;
                case (int)SYSTEMINFOR.VolOffset6:  //DRAM Voltage Offset
                    break;
                #endregion
                #region HW VOL
                case (int)SYSTEMINFOR.HardwareVol1:  //Voltages Hw Monitor
                    break;

                case (int)SYSTEMINFOR.HardwareVol2:  //Voltages Hw Monitor
                    str = (String)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.HardwareVol3:
                    str = (String)Application.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.HardwareVol4:
                    str = (String)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.HardwareVol5:
                    str = (String)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.HardwareVol6:
                    break;

                case (int)SYSTEMINFOR.HardwareVol7:
                    break;
                #endregion HW VOL
                #region Temp - Dialog
                case (int)SYSTEMINFOR.CPUTemperature:   //CPU temperture
                    str = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPUFan2Temperature:   //CPU fan2 temperture
                    break;

                case (int)SYSTEMINFOR.SYSFanTemperature:   //SYS fan temperture
                    str = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.Temperature5:   //Temperature5
                    break;

                case (int)SYSTEMINFOR.Temperature6:   //Temperature6
                    break;

                case (int)SYSTEMINFOR.Temperature7:   //Temperature7
                    break;

                case (int)SYSTEMINFOR.MBTemputure:     //MB Temputure
                    break;

                case 81:
                    str = "CPU core";
                    break;

                case (int)SYSTEMINFOR.CPUSocket:    //CPU Socket
                    str = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.SYSTemperature:    //SYS Socket
                    str = (String)Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.Set_Temperature:    //SYS Temp Set
                    break;

                #endregion
            }
            return str;
        }


    }
}
