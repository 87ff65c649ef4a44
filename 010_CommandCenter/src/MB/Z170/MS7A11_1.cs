/*
 * Maps board voltage, ratio and label queries onto lookup tables and hardware reads and writes.
 * The constructor runs buildTable once for each item in a SYSTEMINFOR range, in parallel. Each
 * bus-written rail gets a value list and a same-length code list, where index i of one matches
 * index i of the other. getVol reads a register, turns the code into an index and then a value,
 * and returns that value divided by 100000. setVol goes the other way, from an index to a code to
 * a write. SystemInfor gates almost every path: an empty string marks an item as unsupported, so
 * its table is never built and its hardware is never touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Management;
using CommandCenter.Class;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Callers pass positions in and get them back as indices into the lists that buildTable fills.
    /// Values in those lists are scaled integers: 120000 comes back from getVol as 1.2. An index is
    /// valid only against the list it came from, and it is only stable while that list is not
    /// rebuilt.
    /// </summary>
    class MS7A11_1 : Mainboard
    {
        //variables of enum
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Holds a slave address and a port for each bus rail, always used as a pair in
            /// ByteRead and ByteWrite. Members share values, for example VOL2_SLV and VOL3_SLV are
            /// both 0x20, and the port numbers repeat. C# allows this because the code only casts
            /// the members to numbers. ToString on such a member would not give a unique name.
            /// </summary>
            CLOCK_GEN = 0XD2,

            VOL1_SLV = 0x80,
            VOL1_PORT = 0,  //CPU  = 150Mhz, LinkID =3
            VOL2_SLV = 0X20,
            VOL2_PORT = 1,  //SA   = 150Mhz , LinkID = 3;
            VOL3_SLV = 0X20,
            VOL3_PORT = 2,  //IO   = 150Mhz , LinkID = 3;
            VOL4_SLV = 0x2A,
            VOL4_PORT = 2,  //PLLOC = 150Mhz, LinkID = 3;
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,  //VCCIO = 150Mhz, LinkID = 3;
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,  //DRAM  = 150Mhz, LinkID = 3;


            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,// BCLK = 150Mhz, LinkID = 3
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,//MC = 150Mhz, LinkID = 3
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,//DMI = 150Mhz, LinkID = 3
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,//PCIEREF = 150Mhz, LinkID = 2
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,//GT = 200Mhz, LinkID = 3
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,//SataPll = 350Mhz, LinkID = 3
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,//PCH = 150Mhz, LinkID = 2
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,//EdpPCIE = 150Mhz, LinkID = 2
            
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
            
            
        }

        /// <summary>
        /// The FSB bounds are compared directly with FSB table entries. Every Upper member uses the
        /// same scale as the voltage lists. For example, Vol1_Upper 136000 is the Vol1 entry at
        /// index 153 and reads as 1.36 from getVol. IsWarningLevel flags any value at or above an
        /// Upper bound, and getWarningLevel uses the bound to choose the highest index it allows.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            //Clock Threshold
            FSB_Upper = 103,
            FSB_Lower = 97,

            //Warning  Threshold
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

            /// <summary>
            /// The offset bounds are shared between items: offsets 1 and 2 both use 5000, and
            /// offsets 4 to 6 all check against VolOffset4_Upper's 20000 in both warning methods.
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
            VolOffset6_Lower = 0


        }
        //constructor
        public MS7A11_1()
        {
            // This config file holds the VOL/CPU flag. setVol writes "on" to it, and getVol reads
            // it to choose between the BIOS value and the register for the CPU core voltage.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // The range depends on the numbering of SYSTEMINFOR. Every integer from GTRatio upward
            // is passed to buildTable as an item, including values that no case in buildTable
            // handles.
            int item_start = (int)SYSTEMINFOR.GTRatio;
            int item_end = (int)SYSTEMINFOR.VolOffset6;

            //Enum item parallel
            Action<int> function = (int i) =>
            {
                // The cast back to SYSTEMINFOR puts the item's enum name in the log line before
                // its table is built.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);

            };
            // Parallel.For excludes the upper bound, so item_end itself is not passed to
            // buildTable. Iterations run concurrently and in no fixed order, and the constructor
            // returns only when all of them have finished. Most cases fill their own lists, but
            // buildRefVolTable2 reads the DRAM lists and the DRAM register.
            Parallel.For(item_start, item_end, function);

        }

        //public overrider method
        #region public overrider method
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first. A call without bHWAction, or for a gated-off item, therefore
            // reports index 0 along with the cached m_ value.
            pos1 = 0;
            // retVal stays in table scale, or is an index for RingRatio, until the single division
            // at the end. An item with no case returns 0.
            float retVal = 0;
            byte gVol = 0;
            bool IsInt32 = false;
            // list, IsInt32 and strVoltemp exist only for the BIOS query on the CPU core path.
            List<string> list = new List<string>();
            string strVoltemp = "";

            #region switch Vol
            switch (Vol)
            {

                case (int)(SYSTEMINFOR.RingRatio):
                    // Every case follows this pattern. Hardware is touched only when bHWAction is
                    // set and SystemInfor returns a non-empty label for the literal number given;
                    // otherwise the last stored m_ field is returned.
                    if (bHWAction && SystemInfor(3, 0) != "")
                    {
                        float temp = getRingsetMutilper(true);
                        // A ring multiplier of 0 or 83 is looked up as -1. The resulting index is
                        // wherever -1 sits in RingRatio, or -1 if it is not there.
                        float temp2 = ((temp == 0 || temp == 83) ? -1 : temp);
                        pos1 = vt.RingRatio.IndexOf(temp2);
                    }
                    // For this item retVal holds the index rather than a voltage, so the float
                    // returned is that index divided by 100000.
                    retVal = pos1;
                    break;
                case (int)(SYSTEMINFOR.CPUVol):
                    if (bHWAction && SystemInfor(6, 0) != "")  //CPU VOLTAGE
                    {
                        // Until setVol has written "on", the CPU core voltage comes from the BIOS
                        // setting rather than from the register.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // GetBIOSC sets IsInt32 by reference. Only when it is true is the
                            // returned string parsed as a number.
                            strVoltemp = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage ", "Overclocking", ref IsInt32, "false", "", 1);
                            if (IsInt32)
                            {
                                Int32 str_toInt32 = 0;
                                try
                                {
                                    str_toInt32 = (Int32)Class_LogMessage.StringToInt(strVoltemp);
                                    // Worked example: a BIOS value of 1200 gives 120000, which is
                                    // index 121 of Vol1 and returns 1.2. A value of zero or below
                                    // falls back to getVCoreOffset, and a parse exception falls
                                    // back to the register read.
                                    m_Vol1 = (str_toInt32 > 0) ? str_toInt32 * 100 : getVCoreOffset();
                                }
                                catch (Exception) { m_Vol1 = isl95858.getVolReg(0x80); }
                            }
                            else
                                m_Vol1 = isl95858.getVolReg(0x80);
                        }
                        else
                            m_Vol1 = isl95858.getVolReg(0x80);

                        // IndexOf gives -1 for any value that is not on the table's 500 step grid,
                        // for example a BIOS value of 120250.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    retVal = m_Vol1;
                    break;

                case (int)(SYSTEMINFOR.SAVol):
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // Convert.ToByte narrows the raw read so the code can be looked up in the
                        // byte-valued code list.
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2ToSMBVal contains 128 but not 0, and setVol writes 0 in place of
                        // 128. Folding a read of 0 back to 0x80 closes that round trip. Example: a
                        // read of 0 becomes 128, which is index 50, and Vol2[50] is 110000, so
                        // getVol returns 1.1.
                        gVol = gVol == 0 ? (byte)0x80 : gVol;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(gVol);

                        // An unknown code leaves pos1 at -1 and keeps the previous m_Vol2, so the
                        // caller gets the old value with a negative index.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    retVal = m_Vol2;
                    break;

                case (int)(SYSTEMINFOR.IOVol):
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The IO code list contains 0 but not 128, so a read of 128 is folded onto
                        // 0. Example: 0 is index 35, which is 95000, returned as 0.95.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    retVal = m_Vol3;
                    break;

                case (int)(SYSTEMINFOR.PLLOCVol):
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // The same folding applies here. Code 0 is index 40 of Vol4ToSMBVal, and
                        // Vol4[40] is 100000.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    retVal = m_Vol4;
                    break;

                case (int)(SYSTEMINFOR.VCCIOVol):
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Code 0 is index 60 of Vol5ToSMBVal, and Vol5[60] is 120000.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    retVal = m_Vol5;
                    break;

                case (int)(SYSTEMINFOR.DRAMVol):
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // This uses the SA-style folding. A read of 0 becomes 128, which is index
                        // 60, and Vol6[60] is 120000, returned as 1.2.
                        gVol = gVol == 0 ? (byte)0x80 : gVol;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    retVal = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.RefVol1:

                    if (bHWAction && SystemInfor(13, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // Code 0 is index 126 of DDRRefToSMBVal, which maps to 250000.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    retVal = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.RefVol2:

                    if (bHWAction && SystemInfor(14, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2 is rebuilt from the DRAM setting. The voltage reported for a
                        // given code therefore depends on the DRAM value at the time
                        // buildRefVolTable2 last ran.
                        gVol = gVol == 0 ? (byte)0x80 : gVol;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    retVal = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.RefVol3:

                    if (bHWAction && SystemInfor(15, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        gVol = gVol == 0 ? (byte)0x80 : gVol;
                        // RefVol3 looks up through the DDRRef2 lists, and setVol also writes it
                        // from them. RefVol2 and RefVol3 therefore share one code-to-voltage
                        // mapping while using different slave and port pairs.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    retVal = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.RefVol4:

                    if (bHWAction && SystemInfor(16, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Code 0 is index 40 of DDRRef4ToSMBVal, which maps to 100000.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    retVal = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.RefVol5:

                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        // getVolReg returns a value already in table scale. DDRRef5 is a 500 step
                        // grid, so any reading off that grid gives pos1 = -1.
                        m_RefVol5 = isl95858.getVolReg(0x80, 1);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5); // Data is linear
                    }
                    retVal = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.RefVol6:

                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // RefVol6 uses the same code layout as RefVol4, so code 0 maps to index 40
                        // and 100000.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    retVal = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.RefVol7:

                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // This folds 0 to 0x80 as the SA path does. 128 is index 40 of
                        // DDRRef7ToSMBVal, which maps to 100000.
                        gVol = gVol == 0 ? (byte)0x80 : gVol;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    retVal = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.RefVol8:

                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        gVol = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // Same layout as RefVol4. Code 0 maps to index 40.
                        gVol = gVol == 128 ? (byte)0x00 : gVol;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(gVol);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    retVal = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:

                    if (bHWAction && SystemInfor(23, 0) != "")
                    {
                        // Offsets 1 to 6 use channels 0, 2, 1, 3, 4 and 5. setVol uses the same
                        // pairing, and the two must be kept in step.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset list is a 100 step grid starting at 0. Example: a reading of
                        // 2500 is index 25, and 2550 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1); // Data is linear
                    }
                    retVal = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:

                    if (bHWAction && SystemInfor(24, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2); // Data is linear
                    }
                    retVal = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:

                    if (bHWAction && SystemInfor(25, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3); // Data is linear
                    }
                    retVal = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:

                    if (bHWAction && SystemInfor(26, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4); // Data is linear
                    }
                    retVal = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5:

                    if (bHWAction && SystemInfor(27, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5); // Data is linear
                    }
                    retVal = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6:

                    if (bHWAction && SystemInfor(28, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6); // Data is linear
                    }
                    retVal = m_VolOffset6;
                    break;


                case (int)SYSTEMINFOR.CPUChangebySW:
                    if (bHWAction && SystemInfor(38, 0) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);

                    // Multiplying by 100 and then dividing by 100000 leaves value/1000. A reading
                    // of 1200 returns 1.2.
                    retVal = (m_HWVol1) * 100;
                    break;

                case (int)(SYSTEMINFOR.DRAMVolAdj):
                    if (bHWAction && SystemInfor(39, 0) != "")
                    {
                        // The read is tried up to seven times (i = 0 to 6) and stops at the first
                        // positive result. If it never turns positive, the last reading is kept.
                        for (int i = 0; ; i++)
                        {
                            // The reading is doubled before scaling. A raw 600 becomes 1200, then
                            // 120000, and returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5) break;
                            if (m_HWVol2 > 0) break;
                        }
                    }

                    retVal = (m_HWVol2) * 100;
                    break;
                case (int)(SYSTEMINFOR.PLLOCVoltageMode):
                    if (bHWAction && SystemInfor(40, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // This uses the same retry loop, without doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            if (m_HWVol3 > 0) break;

                        }
                    }

                    retVal = (m_HWVol3) * 100;
                    break;
                case (int)(SYSTEMINFOR.GT2VoltageMode):
                    if (bHWAction && SystemInfor(41, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5) break;
                            if (m_HWVol4 > 0) break;
                        }
                    }
                    retVal = (m_HWVol4) * 100;
                    break;

                case (int)(SYSTEMINFOR.SAVoltageMode):
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Register 0x80 is read with doubling, like DRAMVolAdj.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5) break;
                            if (m_HWVol5 > 0) break;
                        }
                    }
                    retVal = (m_HWVol5) * 100;
                    break;

                case (int)(SYSTEMINFOR.VDDQVoltageMode):
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // The register 0x86 is also read for PLLOCVoltageMode and
                            // VCCIOVoltageMode, so these three items report the same reading.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            if (m_HWVol6 > 0) break;

                        }
                    }

                    retVal = (m_HWVol6) * 100;
                    break;

                case (int)(SYSTEMINFOR.VCCIOVoltageMode):
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            if (m_HWVol7 > 0) break;
                        }
                    }
                    retVal = (m_HWVol7) * 100;
                    break;
            }
            #endregion

            // This is the single scaling step for every case. Table values like 120000 become 1.2.
            return retVal / 100000;
        }
        public override double getVolDefault(int Vol)
        {
            // The default is returned as an index, not a voltage. It is -1 when the item has no
            // case, when its gate is empty (GTRatio), or when IndexOf finds nothing.
            double retVal = -1;
            switch (Vol)
            {
                case (int)(SYSTEMINFOR.RingRatio):
                    float iRingDef = 0;
                    iRingDef = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 83 is reported as index 0 instead of being
                    // searched for.
                    if ((int)iRingDef == 0 || (int)iRingDef == 83)
                        retVal = 0;
                    else
                        retVal = vt.RingRatio.IndexOf((int)iRingDef);
                    break;

                case (int)(SYSTEMINFOR.CPURatio): // Default CPU:0, CPU Frequency = 83
                    int maxNat = 0, minNat = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio in
                    // Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxNat, ref minNat);
                    retVal = vt.Multiplier.IndexOf(maxNat);
                    break;
                case (int)(SYSTEMINFOR.GTRatio): // Default GPU:0, GPU Frequency = 100
                    if (SystemInfor(1) != "")
                    {
                        int nFreq = 0;
                        // readMemory reads a value at a fixed address, and that value is searched
                        // for directly in GPURatio.
                        nFreq = Class_PELRAVELCommService.readMemory(0xFED15998);

                        retVal = Convert.ToDouble(vt.GPURatio.IndexOf(nFreq));
                    }
                    break;
                case (int)(SYSTEMINFOR.CPUVol):
                    long defVol1 = 120000;
                    // As buildVolTable1 builds it, Vol1[0] is -1, so the search is for -1 and
                    // returns index 0. The value 120000 (index 121) is only searched for if the
                    // first entry is non-negative. An empty Vol1 throws at Vol1[0].
                    if (vt.Vol1[0] < 0) defVol1 = -1;
                    retVal = vt.Vol1.IndexOf(defVol1);
                    break;
                case (int)(SYSTEMINFOR.SAVol):
                    // Code 0x80 is index 50, which is 110000 in Vol2.
                    retVal = vt.Vol2ToSMBVal.IndexOf(0x80);//<<0x80(100mv)>> Default System is 0v
                    break;

                case (int)(SYSTEMINFOR.IOVol):
                    // Code 0 is index 35, which is 95000.
                    retVal = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;

                case (int)(SYSTEMINFOR.PLLOCVol):
                    // Code 0 is index 40, which is 100000.
                    retVal = vt.Vol4ToSMBVal.IndexOf(0x00); // Default value
                    break;

                case (int)(SYSTEMINFOR.VCCIOVol):
                    // Code 0 is index 60, which is 120000.
                    retVal = vt.Vol5ToSMBVal.IndexOf(0x00); // Default value
                    break;

                case (int)(SYSTEMINFOR.DRAMVol):
                    // Code 0x80 is index 60, which is 120000.
                    retVal = vt.Vol6ToSMBVal.IndexOf(0x80); // //<<0x80(100mv)>> Default System is 0v/
                    break;

                case (int)SYSTEMINFOR.RefVol1:
                    // Code 0 is index 126, which is 250000.
                    retVal = vt.DDRRefToSMBVal.IndexOf(0X00); // 0v
                    break;

                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // With DRAM at 120000, code 128 is the first entry of the upper segment of
                    // DDRRef2, at index 96, which is 60000.
                    retVal = vt.DDRRef2ToSMBVal.IndexOf(0x80); // 0v
                    break;

                case (int)SYSTEMINFOR.RefVol4:
                    // Code 0 is index 40, which is 100000.
                    retVal = vt.DDRRef4ToSMBVal.IndexOf(0X00); // 0v
                    break;

                case (int)SYSTEMINFOR.RefVol5:
                    long defVol2 = 100000;//1000 mV
                    // This follows the same trace as CPUVol: DDRRef5[0] is -1 as built, so the
                    // result is index 0. An empty list throws.
                    if (vt.DDRRef5[0] < 0) defVol2 = -1;
                    retVal = vt.DDRRef5.IndexOf(defVol2); // Data is linear
                    break;

                case (int)SYSTEMINFOR.RefVol6:
                    // Code 0 is index 40.
                    retVal = vt.DDRRef6ToSMBVal.IndexOf(0X00); // 0v
                    break;

                case (int)SYSTEMINFOR.RefVol7:
                    // Code 0x80 is index 40, which is 100000.
                    retVal = vt.DDRRef7ToSMBVal.IndexOf(0X80); // 0v
                    break;

                case (int)SYSTEMINFOR.RefVol8:  // 0v
                    // Code 0 is index 40, which is 100000.
                    retVal = vt.DDRRef8ToSMBVal.IndexOf(0x00); // 0v
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // Every offset item takes its default by searching VolOffset2 for 0. That
                    // gives index 0 when VolOffset2 has been built and -1 when it is empty.
                    retVal = vt.VolOffset2.IndexOf(0); // 0v
                    break;

                case (int)SYSTEMINFOR.VolOffset3:
                    retVal = vt.VolOffset2.IndexOf(0); // 0v
                    break;

                case (int)SYSTEMINFOR.VolOffset4:
                    retVal = vt.VolOffset2.IndexOf(0); // 0v
                    break;

                case (int)SYSTEMINFOR.VolOffset5:
                    retVal = vt.VolOffset2.IndexOf(0); // 0v
                    break;

                case (int)SYSTEMINFOR.VolOffset6:
                    retVal = vt.VolOffset2.IndexOf(0); // 0v
                    break;


            }

            return retVal;
        }
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the item's list, or the indexer throws. Voltage
            // checks only look at the upper side, using >=. FSB is checked on both sides with
            // strict comparisons, so 103 passes and 104 is flagged.
            bool bWarningLevel = false;

            switch (Vtype)
            {
                case (int)(SYSTEMINFOR.BaseClock):
                    if (vt.FSB[pos] > (float)(VOLTAGE_THRESHOLD.FSB_Upper) || vt.FSB[pos] < (float)(VOLTAGE_THRESHOLD.FSB_Lower)) bWarningLevel = true;
                    break;
                case (int)(SYSTEMINFOR.CPUVol):
                    // Index 153 is 136000 and is flagged. Index 152 is 135500 and is not.
                    if (vt.Vol1[pos] >= (long)(VOLTAGE_THRESHOLD.Vol1_Upper)) bWarningLevel = true;
                    break;
                case (int)(SYSTEMINFOR.SAVol):
                    if (vt.Vol2[pos] >= (long)(VOLTAGE_THRESHOLD.Vol2_Upper)) bWarningLevel = true;
                    break;

                case (int)(SYSTEMINFOR.IOVol):
                    if (vt.Vol3[pos] >= (long)(VOLTAGE_THRESHOLD.Vol3_Upper)) bWarningLevel = true;
                    break;
                case (int)(SYSTEMINFOR.PLLOCVol):
                    if (vt.Vol4[pos] >= (long)(VOLTAGE_THRESHOLD.Vol4_Upper)) bWarningLevel = true;
                    break;
                case (int)(SYSTEMINFOR.VCCIOVol):
                    if (vt.Vol5[pos] >= (long)(VOLTAGE_THRESHOLD.Vol5_Upper)) bWarningLevel = true;
                    break;
                case (int)(SYSTEMINFOR.DRAMVol):
                    if (vt.Vol6[pos] >= (long)(VOLTAGE_THRESHOLD.Vol6_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    if (vt.DDRRef[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // Both items share DDRRef2 and the 81000 bound. With DRAM at 120000, index 138
                    // is 60000 + 42 × 500 = 81000, the first flagged index.
                    if (vt.DDRRef2[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol2_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (vt.DDRRef4[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol4_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (vt.DDRRef5[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol5_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (vt.DDRRef6[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol6_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (vt.DDRRef7[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol7_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (vt.DDRRef8[pos] >= (long)(VOLTAGE_THRESHOLD.RefVol8_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // Offsets 1 and 2 are both checked against VolOffset2, so index 50 (5000) is
                    // the first flagged position.
                    if (vt.VolOffset2[pos] >= (long)(VOLTAGE_THRESHOLD.VolOffset2_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (long)(VOLTAGE_THRESHOLD.VolOffset3_Upper)) bWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // Offsets 4 to 6 are all checked against VolOffset4, so index 200 (20000) is
                    // the first flagged position.
                    if (vt.VolOffset4[pos] >= (long)(VOLTAGE_THRESHOLD.VolOffset4_Upper)) bWarningLevel = true;
                    break;
            }

            return bWarningLevel;
        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // minIndex is 0 for every item except FSB. maxIndex is the index of the entry that
            // sorts first by GetVoltageDiscount against the item's Upper bound. OrderBy is stable,
            // so ties keep list order. First() throws on an empty list, and an item with no case
            // leaves both refs unchanged.
            string DefValue;
            int minPos, maxPos, iDefault, minPos2, maxPos2;
            switch (Vtype)
            {


                case (int)(SYSTEMINFOR.BaseClock):
                    // If 97 or 103 is missing from FSB, the range opens to index 0 or to the last
                    // index. Each IndexOf call is made twice.
                    minIndex = vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Lower)) > -1 ? vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Upper)) > -1 ? vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count - 1;
                    break;

                case (int)(SYSTEMINFOR.CPUVol):
                    {
                        minPos = 0;

                        DefValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.Vol1_Upper), p)).First().ToString();
                        iDefault = (int)Convert.ToDouble(DefValue);
                        maxPos = vt.Vol1.IndexOf(iDefault) > -1 ? vt.Vol1.IndexOf(iDefault) : 0;
                        minIndex = minPos;
                        maxIndex = maxPos;
                        break;
                    }

                case (int)(SYSTEMINFOR.SAVol):
                    {
                        minPos = 0;
                        // maxPos first holds the chosen value and is then replaced by that value's
                        // index. The int cast holds only while list values fit in an int.
                        maxPos = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.Vol2_Upper), p)).First();
                        maxPos = vt.Vol2.IndexOf(maxPos) > -1 ? vt.Vol2.IndexOf(maxPos) : 0;
                        minIndex = minPos;
                        maxIndex = maxPos;
                        break;
                    }
                case (int)(SYSTEMINFOR.IOVol):
                    {
                        minPos = 0;
                        maxPos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.Vol3_Upper), p)).First();
                        maxPos = vt.Vol3.IndexOf(maxPos) > -1 ? vt.Vol3.IndexOf(maxPos) : 0;
                        minIndex = minPos;
                        maxIndex = maxPos;
                        break;
                    }
                case (int)(SYSTEMINFOR.PLLOCVol):
                    {
                        minPos = 0;
                        maxPos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.Vol4_Upper), p)).First();
                        maxPos = vt.Vol4.IndexOf(maxPos) > -1 ? vt.Vol4.IndexOf(maxPos) : 0;
                        minIndex = minPos;
                        maxIndex = maxPos;
                        break;
                    }
                case (int)(SYSTEMINFOR.VCCIOVol):
                    {
                        minPos = 0;
                        maxPos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.Vol5_Upper), p)).First();
                        maxPos = vt.Vol5.IndexOf(maxPos) > -1 ? vt.Vol5.IndexOf(maxPos) : 0;
                        minIndex = minPos;
                        maxIndex = maxPos;
                        break;
                    }
                case (int)(SYSTEMINFOR.DRAMVol):

                    {
                        minPos = 0;
                        maxPos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.Vol6_Upper), p)).First();
                        maxPos = vt.Vol6.IndexOf(maxPos) > -1 ? vt.Vol6.IndexOf(maxPos) : 0;
                        minIndex = minPos;
                        maxIndex = maxPos;
                        break;
                    }

                case (int)SYSTEMINFOR.RefVol1:
                    minPos = 0;
                    maxPos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                    maxPos = vt.DDRRef.IndexOf(maxPos) > -1 ? vt.DDRRef.IndexOf(maxPos) : 0;
                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    minPos2 = 0;
                    // This case uses its own pair of locals but the same logic. With DRAM at
                    // 120000, a chosen 81000 resolves to index 138.
                    maxPos2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First();
                    maxPos2 = vt.DDRRef2.IndexOf(maxPos2) > -1 ? vt.DDRRef2.IndexOf(maxPos2) : 0;
                    minIndex = minPos2;
                    maxIndex = maxPos2;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    minPos = 0;
                    maxPos = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol4_Upper), p)).First();
                    maxPos = vt.DDRRef4.IndexOf(maxPos) > -1 ? vt.DDRRef4.IndexOf(maxPos) : 0;

                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    minPos = 0;
                    maxPos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol5_Upper), p)).First();
                    maxPos = vt.DDRRef5.IndexOf(maxPos) > -1 ? vt.DDRRef5.IndexOf(maxPos) : 0;

                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    minPos = 0;
                    maxPos = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol6_Upper), p)).First();
                    maxPos = vt.DDRRef6.IndexOf(maxPos) > -1 ? vt.DDRRef6.IndexOf(maxPos) : 0;

                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    minPos = 0;
                    maxPos = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol7_Upper), p)).First();
                    maxPos = vt.DDRRef7.IndexOf(maxPos) > -1 ? vt.DDRRef7.IndexOf(maxPos) : 0;

                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    minPos = 0;
                    maxPos = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.RefVol8_Upper), p)).First();
                    maxPos = vt.DDRRef8.IndexOf(maxPos) > -1 ? vt.DDRRef8.IndexOf(maxPos) : 0;
                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    minPos = 0;
                    maxPos = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.VolOffset1_Upper), p)).First();
                    // Unlike the voltage cases, an offset value that is not found falls back to
                    // the last index (990), not 0.
                    maxPos = vt.VolOffset1.IndexOf(maxPos) > -1 ? vt.VolOffset1.IndexOf(maxPos) : vt.VolOffset1.Count - 1;
                    minIndex = minPos;
                    maxIndex = maxPos;
                    break;

                case (int)SYSTEMINFOR.VolOffset3:
                    minPos = 0;
                    maxPos = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.VolOffset3_Upper), p)).First();
                    maxPos = vt.VolOffset3.IndexOf(maxPos) > -1 ? vt.VolOffset3.IndexOf(maxPos) : vt.VolOffset3.Count - 1;
                    minIndex = minPos;
                    maxIndex = maxPos;

                    break;

                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    minPos = 0;
                    // Offsets 4 to 6 all resolve against VolOffset4. If 20000 sorts first,
                    // maxIndex is 200.
                    maxPos = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)(VOLTAGE_THRESHOLD.VolOffset4_Upper), p)).First();
                    maxPos = vt.VolOffset4.IndexOf(maxPos) > -1 ? vt.VolOffset4.IndexOf(maxPos) : vt.VolOffset4.Count - 1;
                    minIndex = minPos;
                    maxIndex = maxPos;

                    break;

            }

        }

        public override void setVol(int Vol, int pos)
        {
            // pos is an index into the item's list, and an out-of-range pos throws before anything
            // is written. Each case checks the same literal SystemInfor numbers as getVol.
            switch (Vol)
            {
                case (int)(SYSTEMINFOR.RingRatio):
                    if (SystemInfor(3, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)(SYSTEMINFOR.CPUVol):
                    if (SystemInfor(6, 0) != "")
                    {
                        // Example: pos 121 writes 120000. Writing "on" afterwards makes later
                        // getVol calls read the register instead of the BIOS setting.
                        isl95858.setVolReg(0x80, (int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)(SYSTEMINFOR.SAVol):
                    if (SystemInfor(7, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)((vt.Vol2ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol2ToSMBVal[pos]));

                    break;
                case (int)(SYSTEMINFOR.IOVol):
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)((vt.Vol3ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol3ToSMBVal[pos]));

                    break;

                case (int)(SYSTEMINFOR.PLLOCVol):
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)((vt.Vol4ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol4ToSMBVal[pos]));

                    break;

                case (int)(SYSTEMINFOR.VCCIOVol):
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)((vt.Vol5ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol5ToSMBVal[pos]));

                    break;

                case (int)(SYSTEMINFOR.DRAMVol):
                    if (SystemInfor(11, 0) != "")
                    {
                        int vdram_v = 0;
                        int vdram_v_step = 5;
                        // This fetches the current DRAM index, using the same number as the DRAM
                        // gate, and refreshes m_Vol6 as a side effect. It is -1 if the register
                        // code is not in the list.
                        getVol(11, ref vdram_v, true);

                        if (pos >= vdram_v)
                        {
                            while (true)
                            {
                                // The voltage moves at most five indices per write. Example: going
                                // from 60 to 72 writes 65, 70 and then 72, stopping once the
                                // target is written.
                                vdram_v = (pos > (vdram_v + vdram_v_step)) ? vdram_v + vdram_v_step : pos;
                                Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)((vt.Vol6ToSMBVal[vdram_v] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[vdram_v]));

                                if (pos == vdram_v) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Going down mirrors going up. Example: from 72 to 60 writes 67,
                                // 62 and then 60.
                                vdram_v = (pos < (vdram_v - vdram_v_step)) ? vdram_v - vdram_v_step : pos;
                                Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)((vt.Vol6ToSMBVal[vdram_v] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[vdram_v]));

                                if (pos == vdram_v) break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.RefVol1:
                    // The GPIO output is set before the gate, so it happens even when the item is
                    // unsupported. RefVol2 and RefVol3 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x0);
                    if (SystemInfor(13, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)((vt.DDRRefToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRefToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x0);
                    if (SystemInfor(14, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)((vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x0);
                    // The code comes from DDRRef2ToSMBVal, as it does for RefVol2, matching the
                    // lookup in getVol.
                    if (SystemInfor(15, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)((vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor(16, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)((vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef4ToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor(17, 0) != "")
                        isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);

                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)((vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef6ToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)((vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef7ToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (byte)((vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef8ToSMBVal[pos]));

                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor(23, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor(24, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor(25, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor(26, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor(27, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor(28, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }

        }

        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a label or "1" for a supported item and "" otherwise; any info with no case
            // returns "". Callers use a non-empty result as the switch that enables table
            // building, reads and writes.
            string retVal = "";

            #region switch info
            switch (info)
            {
                // Info numbers 71 to 76 return fixed strings or sMB.
                case 71:
                    retVal = "Intel";
                    break;

                case 72:
                    retVal = sMB;
                    break;

                case 73:
                    retVal = "Intel";
                    break;

                case 74:
                    retVal = sMB;
                    break;

                case 75:
                    retVal = "Nuvoton";
                    break;

                case 76:  //NCT6793D-S
                    retVal = "NCT6793D";
                    break;

                case (int)(SYSTEMINFOR.RingRatio):
                    // The ring ratio is hidden when CPU.LockMailBox() is true, and otherwise shown
                    // only if the last Multiplier entry is 83. Multiplier must be non-empty, or
                    // the Count - 1 index throws.
                    retVal = (CPU.LockMailBox()) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : "";

                    break;

                case (int)(SYSTEMINFOR.CPURatio):
                    retVal = "CPU Ratio";
                    break;
                case (int)(SYSTEMINFOR.CPURatioStep):
                    retVal = "1";
                    break;
                case (int)(SYSTEMINFOR.GTRatioStep):
                    retVal = "1";
                    break;
                case (int)(SYSTEMINFOR.BaseClock):
                    // A "Z1" substring in sMB enables BaseClock, CPUVol, RefVol5 and Adjust_Volt.
                    retVal = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)(SYSTEMINFOR.BootMode):
                    retVal = "1";
                    break;
                case (int)(SYSTEMINFOR.Dymanic_OC):
                    retVal = "1";
                    break;
                case (int)(SYSTEMINFOR.CPUVol):
                    retVal = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)(SYSTEMINFOR.SAVol):
                    retVal = "SA voltage";
                    break;
                case (int)(SYSTEMINFOR.IOVol):
                    retVal = "IO voltage";
                    break;
                case (int)(SYSTEMINFOR.VCCIOVol):
                    retVal = "PLL OC voltage";
                    break;
                case (int)(SYSTEMINFOR.DRAMVol):
                    retVal = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol:
                    retVal = "DDR VREF";//V
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    retVal = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    retVal = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    retVal = "ST PLL Voltage";
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPUChangebySW:
                    retVal = "GT voltage";
                    break; //fix voltage parameter

                case (int)(SYSTEMINFOR.DRAMVolAdj):
                    retVal = "DRAM voltage";
                    break;   //fix voltage parameter
                case (int)(SYSTEMINFOR.PLLOCVoltageMode):
                    retVal = "CPU IO voltage";
                    break;     //fix voltage parameter
                case (int)(SYSTEMINFOR.GT2VoltageMode):
                    retVal = "CPU SA voltage";
                    break;    //fix voltage parameter

                case (int)(SYSTEMINFOR.SAVoltageMode):
                    retVal = "";
                    break;      //fix voltage parameter
                case (int)(SYSTEMINFOR.VDDQVoltageMode):
                    retVal = "";
                    break;    //fix voltage parameter
                case (int)(SYSTEMINFOR.VCCIOVoltageMode):
                    retVal = "";
                    break;   //fix voltage parameter
                case (int)(SYSTEMINFOR.FrameRate):
                    retVal = "";
                    break;

                //fan control
                case (int)SYSTEMINFOR.System_Fan1:
                    retVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.System_Fan2:
                    retVal = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.System_Fan3:
                    retVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.System_Fan4:
                    retVal = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.System_Fan5:
                    retVal = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.System_Fan6:
                    retVal = "";
                    break;



                case (int)(SYSTEMINFOR.Adjust_Freq):
                    retVal = "1";
                    break;
                case (int)(SYSTEMINFOR.Adjust_Volt):
                    retVal = (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)(SYSTEMINFOR.Adjust_Volt1):
                    retVal = "1";
                    break;

                case (int)(SYSTEMINFOR.PLLOCTempK):
                    retVal = "CPU";
                    break;
                case (int)(SYSTEMINFOR.VccinTempK):
                    retVal = "System";
                    break;
                case (int)(SYSTEMINFOR.VCCpllocK):
                    retVal = "";
                    break;
                case (int)(SYSTEMINFOR.CPUGraphic):
                    retVal = "Intel";
                    break;
                case (int)(SYSTEMINFOR.GTMax):
                    retVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Improve_2_Check_MemReady:
                    // The top bit of the byte decides the result: 0x80 gives "1" and 0x7F gives
                    // "".
                    byte nVal = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    retVal = (nVal >> 7) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.New_Flag:
                    byte ncVal = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 alone is tested. Both 0x40 and 0xC0 give "1", and 0x80 gives "".
                    ncVal &= (byte)0x40;
                    retVal = ((byte)(ncVal >> 6)) == 1 ? "1" : "";
                    break;

            }

            #endregion

            return retVal;
        }

        #endregion

        //private method
        #region private method
        private void buildVolTable1()  //CPU Array
        {
            // Index 0 holds -1, and index k ≥ 1 holds 60000 + 500(k−1), up to 155000: 192 entries.
            // The loop stops only on exact equality, so the end must be reachable from the start
            // in steps of 500.
            long iVol1 = 60000;
            long fVol1 = 155000;
            long voltemp = 0;
            int j = 0;
            vt.Vol1.Add(-1);
            do
            {
                voltemp = iVol1 + 500 * j;
                vt.Vol1.Add(voltemp);
                j++;
            } while (voltemp != fVol1);
        }
        /// <summary>
        /// Codes 50 down to 1 map to 60000–109000 in steps of 1000, and codes 128 to 218 map to
        /// 110000–200000: 141 entries. Voltage rises with index while the codes fall and then rise.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs((i - 50) * 49000 / -49));
            }
            for (int i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(110000 + Math.Abs((i - 128) * 90000 / 90));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 map to 60000–94000, and codes 0 to 105 map to 95000–200000, in
        /// steps of 1000: 141 entries.
        /// </summary>
        private void buildVolTable3()
        {

            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }

        }
        /// <summary>
        /// Codes 168 down to 129 map to 60000–99000, and codes 0 to 100 map to 100000–200000: 141
        /// entries.
        /// </summary>
        private void buildVolTable4()
        {

            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }

        }
        /// <summary>
        /// Codes 188 down to 129 map to 60000–119000, and codes 0 to 80 map to 120000–200000: 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 map to 60000–119000, and codes 128 to 228 map to 120000–220000: 161
        /// entries.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * 59000 / -59));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * 100000 / 100));
            }

        }
        /// <summary>
        /// 991 entries from 0 to 99000 in steps of 100, with each code equal to its index. The
        /// other five offset builders produce the same layout.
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
            // Runs concurrently from the constructor, once for each item number. Numbers with no
            // case do nothing.
            switch (Vol)
            {
                case (int)(SYSTEMINFOR.GTRatio):

                    // The Count checks stop ratio lists that are already filled from being
                    // appended to again.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)(SYSTEMINFOR.RingRatio):

                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)(SYSTEMINFOR.CPURatio):

                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);

                    break;
                case (int)(SYSTEMINFOR.BaseClock):

                    // FSB is built on every call, with no check for an empty list.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)(SYSTEMINFOR.CPUVol):
                    // A voltage list is filled only when its gate is non-empty. Unsupported items
                    // keep empty lists, so index-based calls on them throw or return -1.
                    if (SystemInfor(6, 0) != "")
                        buildVolTable1();
                    break;
                case (int)(SYSTEMINFOR.SAVol):
                    if (SystemInfor(7, 0) != "")
                        buildVolTable2();
                    break;

                case (int)(SYSTEMINFOR.IOVol):
                    if (SystemInfor(8, 0) != "")
                        buildVolTable3();
                    break;
                case (int)(SYSTEMINFOR.PLLOCVol):
                    if (SystemInfor(9, 0) != "")
                        buildVolTable4();
                    break;
                case (int)(SYSTEMINFOR.VCCIOVol):
                    if (SystemInfor(10, 0) != "")
                        buildVolTable5();
                    break;
                case (int)(SYSTEMINFOR.DRAMVol):
                    if (SystemInfor(11, 0) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.RefVol1:
                    if (SystemInfor(13, 0) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.RefVol2:
                    if (SystemInfor(14, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    if (SystemInfor(15, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor(16, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor(17, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor(18, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor(19, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor(20, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor(23, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor(24, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor(25, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor(26, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor(27, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor(28, 0) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.FrameRate:

                    {
                        // Adds 50 thresholds, from "100 rpm" to "5000 rpm" in steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            string rpm = (i * 100) + " rpm";
                            csFanThreshold.Add(rpm);
                        }

                        break;
                    }

                case (int)SYSTEMINFOR.CPU_FAN:
                case (int)SYSTEMINFOR.SYSTEM_FAN:
                    {
                        // Appends four duty strings, from highest to lowest.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");

                        break;
                    }
                case (int)(SYSTEMINFOR.CPURatioStep):
                    break;
                case (int)(SYSTEMINFOR.GTRatioStep):
                    break;
                case (int)(SYSTEMINFOR.RefVol):
                    break;

            }

        }
        /// <summary>
        /// Codes 254 down to 129 map to 124000–249000, and codes 0 to 127 map to 250000–377000: 254
        /// entries.
        /// </summary>
        private void buildRefVolTable()  //DDR_VREF->data is linear => 500/1    400-500
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }
        private void buildRefVolTable2()  //DMI_VREF -> data is not linear			=> 500 /1   12.5-123.5 		
        {
            int DRAM_ref = 0;
            getVol(11, ref DRAM_ref, true);
            // The table is built around half of the current DRAM value. If the DRAM code was not
            // found, 60000 is used instead.
            long DRAM_h_v = (DRAM_ref >= 0) ? vt.Vol6[DRAM_ref] / 2 : 60000;
            #region build_table


            // r_EndV sits one 500 step below half the DRAM value, and the upper segment starts at
            // half the DRAM value.
            long r_StartV = 1, r_EndV = DRAM_h_v - 500, x_StartV = DRAM_h_v;

            long r_StartS = 128, x_StartS = DRAM_h_v;
            ////////////////////////////////////////////////clear
            vt.DDRRef2ToSMBVal.Clear();
            // Clearing both lists together makes a rebuild replace the table rather than append to
            // it, and keeps the two lists the same length.
            vt.DDRRef2.Clear();
            /////////////////////
            //////////////////////r table min -> standard(DRAM_R/2)
            int R_size = (int)((r_EndV - 12000) / 500) + 1;
            // Worked example: DRAM 120000 gives a half value of 60000, r_EndV 59500, and R_size =
            // 47500/500 + 1 = 96.
            int i = R_size;
            for (; i >= r_StartV; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // With R_size 96, code i maps to 12000 + (96−i)·500, so i=96 is 12000 and i=1 is
                // 59500. Codes above 127 are clamped to 127.
                vt.DDRRef2.Add(12000 + Math.Abs((i - R_size) * (r_EndV - 12000) / (r_StartV - R_size)));
            }

            //////////////////// x table  standard(DRAM_R/2) -> max
            int x_size = (int)((123500 - x_StartV) / 500) + (int)(r_StartS);
            int tmp1;
            // With a half value of 60000, x_size = 63500/500 + 128 = 255, so the loop runs i from
            // 128 to 255.
            i = (int)r_StartS;
            for (; i <= x_size; i++)
            {
                // Codes above 254 are clamped. In the example, the last two entries share code
                // 254, and a read of 254 resolves to the first of them.
                tmp1 = (i > 254 ? 254 : i);
                vt.DDRRef2ToSMBVal.Add(tmp1);
                // In the example each step is 63500/127 = 500, so i=128 maps to 60000 and i=255 to
                // 123500.
                vt.DDRRef2.Add(x_StartV + Math.Abs((i - r_StartS) * (123500 - x_StartV) / (x_size - r_StartS)));
            }

            #endregion
        }
        /// <summary>
        /// Fills the DDRRef3 lists: codes 96 down to 1 map to 12000–59500, and codes 128 to 255 map
        /// to 60000–123500, in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }

        }
        /// <summary>
        /// Same layout as buildVolTable4: codes 168 to 129 map to 60000–99000, and codes 0 to 100
        /// map to 100000–200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable1: -1 at index 0, then 60000–155000 in steps of 500, 192
        /// entries, with the same exact-equality stop.
        /// </summary>
        private void buildRefVolTable5()
        {
            long iVol1 = 60000;
            long fVol1 = 155000;
            long voltemp = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                voltemp = iVol1 + 500 * j;
                vt.DDRRef5.Add(voltemp);
                j++;
            } while (voltemp != fVol1);

        }
        /// <summary>
        /// Same layout as buildRefVolTable4, so code 0 lands at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 40 down to 1 map to 60000–99000, and codes 128 to 228 map to 100000–200000, so
        /// code 128 lands at index 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * 39000 / -39));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as buildRefVolTable4: 141 entries, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }
        #endregion
    }
}
