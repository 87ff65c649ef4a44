/*
 * Converts one board's tunable voltages, voltage offsets, sensor readings and item labels between
 * list positions and hardware values, as an override of Mainboard. The constructor opens an INI
 * settings file and runs buildTable for the indices 0 to 31 in parallel. buildTable fills the
 * value lists in vt; each chip-backed item gets a value list and a matching list of the raw bytes
 * that produce each value. getVol reads a byte with ByteRead, or a GetBIOS, INI or sensor value,
 * turns it into a list position through pos1 and returns the value divided by 100000. setVol takes
 * a position and writes the matching byte or calls a base setter. SystemInfor gates most paths: an
 * empty string means an item's list is not built, its hardware is not read and setVol does nothing
 * for it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using CommandCenter.Class;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;


namespace CommandCenter.MB.B360
{
    /// <summary>
    /// Cached readings live in the m_ fields (m_Vol1..m_Vol6, m_RefVol1..m_RefVol10,
    /// m_VolOffset1..6, m_HWVol1..7) and the lists live in vt; none of these are declared in this
    /// class. getVol refreshes the fields as a side effect, so a call with bHWAction false returns
    /// whatever the last hardware read left there. Positions passed to setVol, IsWarningLevel and
    /// getWarningLevel are indexes into the same vt lists that getVol reports through pos1.
    /// </summary>
    class MS7B30_1 : Mainboard
    {

        /// <summary>
        /// Each _SLV and _PORT pair is passed to ByteRead or ByteWrite as the device address and
        /// the port. The members are only ever cast to int, so pairs that share a number, such as
        /// VOL2_SLV and VOL3_SLV (both 0x20), just reach the same device address on different
        /// ports.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
 
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,

            /// <summary>
            /// VOL2 and VOL3 share address 0x20 and are told apart only by port 0x01 versus 0x02,
            /// so changing one address moves both items.
            /// </summary>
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

            /// <summary>
            /// REFVOL1, REFVOL2 and REFVOL3 sit on one address (0x28) on ports 0x03, 0x01 and 0x02.
            /// getVol and setVol pick the port for each memory reference item from these members.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,

            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,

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
        }

        /// <summary>
        /// Thresholds use the same units as the vt value lists. For example, Vol1_Upper of 136000
        /// is the Vol1 entry at index 153: one sentinel entry, then (136000 - 60000) / 500 = 152
        /// steps. For voltages and offsets, only the _Upper members are used, by IsWarningLevel and
        /// getWarningLevel.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB bounds are cast to float and compared with the FSB list entries. An entry of
            /// 100 passes; 104 or 96 is flagged. getWarningLevel also looks these two values up as
            /// exact entries to set minIndex and maxIndex.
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
            Vol6_Upper = 146000,
            Vol6_Lower = 0,
            /// <summary>
            /// 281000 falls in the second segment of the DDRRef list built by buildRefVolTable.
            /// That segment starts at 250000 at index 126 and rises by 1000 per index, so the
            /// warning starts at index 157.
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
            /// The offset lists hold i * 100 for i from 0 to 990. So 5000 is index 50, 10000 is
            /// index 100 and 20000 is index 200; these are the first flagged positions.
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


        /// <summary>
        /// Construction finishes only after every buildTable call has returned, because
        /// Parallel.For blocks until all of its iterations complete. The vt lists are therefore
        /// filled before any getVol or setVol call on the new object.
        /// </summary>
        public MS7B30_1()
        {
                // The settings file is under the directory held in MOTHERBOARD_VARIABLE.strWindir.
                // getVol reads its "VOL" keys "Ring", "CPU" and "GPU", and setVol writes "on" to
                // the "CPU" and "GPU" keys.
                read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");            

                    //parallel build table, 32 items
                    int fromInclusive = 0;
                    // buildTable receives only the indices 0 to 31. A case label there whose value
                    // is outside that range is reached only by other callers; the labels from this
                    // class's own enums start at 11800000.
                    int toExclusive = 32;

                    // Iterations run concurrently with no fixed order, so log lines can appear in
                    // any order. Any buildTable case that reads another list, as buildRefVolTable2
                    // reads Vol6, cannot rely on that list being built first.
                    System.Threading.Tasks.Parallel.For(
                     fromInclusive,
                     toExclusive,
                     i=> 
                     {
                         // The index is cast to SYSTEMINFOR only for this log text. An index with
                         // no named member prints as its plain number, because enum ToString
                         // returns the number for undefined values.
                         Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                         buildTable(i);
                     }
                    );
                  
        }

        /// <summary>
        /// Returns one item's current value scaled by 1/100000, so a cached 120000 comes back as
        /// 1.2. It also reports the item's list position through pos1. Hardware, the GetBIOS values
        /// and the INI file are consulted only when bHWAction is true and SystemInfor gives a
        /// non-empty label for the item; otherwise the cached m_ field is returned. A Vol value
        /// with no case returns 0.
        /// </summary>
        override public float getVol(int Vol,ref int pos1,bool bHWAction = false)
        {
            float retVal = 0;            
            byte ts;
        	
            int n2 = 0;
            List<string> vals = new List<string>();

            string vol;
            bool fFound = false;

            // pos1 is reset before the switch. A path that skips the read therefore reports
            // position 0, not the caller's incoming value. A read that finds no matching list
            // entry reports -1 from IndexOf.
            pos1 = 0;
            retVal = 0;           
            ts = 0;

            switch(Vol)
            {
            		
            // For the ring ratio, the position itself becomes retVal, so the float returned is
            // pos1 / 100000. For example, index 5 gives 0.00005; the usable index is the one
            // delivered through pos1.
            case (int)CPU_INFORMATION.CPU_RINGVOLTAGE: // Ring voltage
            		{
                        // SystemInfor gives a non-empty RINGVOL label only when CPU.LockMailBox()
                        // returns false, so this branch depends on that call too.
                        if ( bHWAction && SystemInfor((int)SYSTEMINFOR.RINGVOL,0)!="")
                        {
                            // A value stored in the INI file wins over the GetBIOS value. Only a
                            // missing or whitespace-only entry falls through to GetBIOS.
                            vol = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(vol))
                            {
                                vol = Class_MSIBIOSDataService.GetBIOS(ref vals, "Ring Ratio", ref fFound);
                                if (fFound)
                                {
                                    try
                                    {
                                        retVal = (float)Class_LogMessage.StringToInt(vol);
                                    }
                                    catch (System.Exception)
                                    {
                                        // Both a failed parse and a missing GetBIOS entry give -1,
                                        // which normally finds no RingRatio entry. pos1 then
                                        // becomes -1.
                                        retVal = -1.0f;
                                    }
                                }
                                else
                                    retVal = -1.0f;
                            }
                            else
                                retVal = Convert.ToInt16(vol);

                            // RingRatio is searched for the ratio itself, not a voltage, so pos1
                            // is the index of the matching ratio.
                            pos1 = vt.RingRatio.IndexOf(retVal);
                        }
                        retVal = pos1;
                	}
                break;            	
            case (int)TWEAK_ITEMS.CPUCore: // CPU voltage
                    if ( bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL,0)!="")
                    {
                        // setVol writes "on" under "VOL"/"CPU" after it programs the core voltage.
                        // Once that key is set, the GetBIOS value is skipped and getVCoreOffset
                        // supplies the value instead.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // The first lookup is by the plain name. If it is not found, GetBIOSC
                            // is asked for the name with a trailing space under "Overclocking";
                            // its extra arguments are passed as they stand.
                            vol = Class_MSIBIOSDataService.GetBIOS(ref vals, "CPU Core Voltage", ref fFound);
                            if (!fFound)
                                vol = Class_MSIBIOSDataService.GetBIOSC(ref vals, "CPU Core Voltage ", "Overclocking", ref fFound,"","",1);
                            if (fFound)
                            {
                                try
                                {
                                    n2 = (int)Class_LogMessage.StringToInt(vol);
                                    // A parsed value n2 above zero is scaled by 100 into list
                                    // units, so 1250 becomes 125000. Zero, a negative value or a
                                    // parse failure falls back to getVCoreOffset.
                                    m_Vol1 = n2 > 0 ? n2 * 100 : getVCoreOffset();
                                }
                                catch (System.Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();
                        // The value is snapped to a Vol1 entry: the entry with the smallest
                        // GetVoltageDiscount against m_Vol1. OrderBy is stable, so ties go to the
                        // earlier entry. First() needs Vol1 to be non-empty; buildTable fills it
                        // under the same CPU_VOL gate. For example, 125000 sits at index 131.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // The range check keeps m_Vol1 unchanged if IndexOf returns -1. m_Vol1 is
                        // then overwritten with the exact list value, so later calls return a
                        // value that exists in Vol1.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];                        
                    }
                    retVal = m_Vol1;
            break;

            case (int)CPU2_INFORMATION.CPU_SAVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SAVOL, 0) != "")
                    {
                        // For this item, a raw byte of 0 is treated as 0x80. Vol2ToSMBVal contains
                        // 128 (index 45, value 105000) but no 0, so either chip byte resolves to
                        // 105000. setVol never writes 0 for this list.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (ts == 0)
                            ts = 0x80;
                        // A byte not found in Vol2ToSMBVal makes pos1 -1 and leaves m_Vol2 at its
                        // previous value. The returned value is then stale, not zero.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    retVal = m_Vol2;
             break;

            case (int)CPU2_INFORMATION.CPU_IOVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_IOVOL, 0) != "")
                    {
                        // For these lists, 0x80 is folded onto 0. Vol3ToSMBVal holds 0 (index 35,
                        // value 95000) but not 128, so a chip byte of 0x80 reads as the 95000
                        // entry.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];

                    }
                    retVal = m_Vol3;
            break;
            case (int)CPU2_INFORMATION.CPU_PLL_OC:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PLLVOL , 0) != "")
                    {
                        // Same folding as CPU_IOVOLTAGE. Vol4ToSMBVal has 0 at index 40 (100000);
                        // its first 40 entries are bytes 168 down to 129.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];                       
                    }
                    retVal = m_Vol4;
            break;
            case (int)CPU2_INFORMATION.CPU_PLL:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PLL, 0) != "")
                    {
                        // Vol5ToSMBVal has 0 at index 60 (120000); bytes 188 down to 129 fill
                        // indexes 0 to 59.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];                        
                    }
                    retVal = m_Vol5;
            break;

            case (int)CPU2_INFORMATION.CPU_GT:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_GT, 0) != "")
                    {
                        // Vol6 is also read by buildRefVolTable2 and by setVol for CPU_GT, and
                        // each such read refreshes m_Vol6 here.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol6.Count())
                            m_Vol6=vt.Vol6[pos1];
                    }
                    retVal = m_Vol6;
            break;
            case (int)MEMORY_INFORMATION.MEM_DDR_VREF:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_VREFDQ_AB, 0) != "")
                    {
                        // DDRRefToSMBVal holds 254 down to 129 and then 0 to 127. A read of 0x80
                        // is folded to 0, which is index 126 (250000).
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];

                    }
                    retVal = m_RefVol1;
            break;
            case (int)MEMORY_INFORMATION.MEM_VREFCA_AB:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_VREFCA_AB, 0) != "")
                    {
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The opposite folding applies here: a raw 0 becomes 0x80. setVol writes
                        // the list's 128 entry as 0x00, and this read turns 0x00 back into 128, so
                        // a written position reads back as the same index.
                        if (ts == 0x00)
                            ts = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    retVal = m_RefVol2;
            break;
            case (int)MEMORY_INFORMATION.MEM_VREFCA_BA:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_VREFCA_BA, 0) != "")
                    {
                        // This item reads its own port but resolves against the DDRRef2 lists
                        // shared with MEM_VREFCA_AB. Both settings therefore map onto one list of
                        // positions and values.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (ts == 0x00)
                            ts = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    retVal = m_RefVol3;
            break;

            case (int)MEMORY_INFORMATION.MEM_SADDDR:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_SA_DDR, 0) != "")
                    {
                        // DDRRef4 has the same shape as Vol4: bytes 168 down to 129 give 60000 to
                        // 99000, and bytes 0 to 100 give 100000 to 200000.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];                        
                    }
                    retVal = m_RefVol4;
            break;
            case (int)MEMORY_INFORMATION.MEM_GTDDR:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_GTDDR, 0) != "")
                    {
                        // Mirrors the CPU core path. The INI key is "GPU", the GetBIOS name is
                        // "CPU GT Voltage", the fallback is getGTOffset, and setVol sets the "on"
                        // flag after setGTVol.
                        if( read_INI.IniReadValue("VOL", "GPU")!="on")
                        {
                            vol = Class_MSIBIOSDataService.GetBIOS(ref vals, "CPU GT Voltage", ref fFound);
                            if( !fFound)
                                vol = Class_MSIBIOSDataService.GetBIOSC(ref vals, "CPU GT Voltage ", "Overclocking", ref fFound,"false","",1);
                                if( fFound )
                                {
                                   try
				       {

                                        n2 = (int)Class_LogMessage.StringToInt(vol);
                                        // As for the core voltage, a parsed 1000 becomes 100000. A
                                        // non-positive value or a parse failure uses getGTOffset.
                                        m_RefVol5 = n2 > 0 ? n2 * 100 : getGTOffset();
				       }
				       catch ( System.Exception)
				       {
					       m_RefVol5 = getGTOffset();
				       }
                                   }
                                   else
                                    m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();
                        // The value is snapped to the DDRRef5 entry with the smallest
                        // GetVoltageDiscount, the first one on ties. DDRRef5 uses the same -1
                        // sentinel and 500-step layout as Vol1, so 100000 sits at index 81.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                        
                    }
                    retVal = m_RefVol5;
            break;
            case (int)MEMORY_INFORMATION.MEM_ODP_VDDQ:

                   if (bHWAction && SystemInfor((int)SYSTEMINFOR.ODP, 0) != "")
                    {
                        // DDRRef6 has the same byte layout as Vol4; 0x80 reads as byte 0, index
                        // 40.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (ts == 0x80)
                            ts = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];                       
                    }
                    retVal = m_RefVol6;
            break;
            case (int)MEMORY_INFORMATION.MEM_ODP_VTT:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_VTT, 0) != "")
                    {
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // 0 is folded to 0x80, matching the DDRRef7 list. That list has the Vol2
                        // layout, with 128 at index 45 (105000), and setVol writes that entry as
                        // 0x00.
                        if (ts == 0)
                             ts = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(ts);
                         if (pos1 >= 0 && pos1 < (int)vt.DDRRef7.Count()  )
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    retVal = m_RefVol7;
            break;
            case (int)PCH_INFORMATION.PCH_VCC:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VCCIO, 0) != "")
                    {
                        // DDRRef8 has the Vol4 layout, so byte 0 is index 40 (100000).
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (ts == 0x80)
                              ts = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];                                                                       
                    }
                    retVal = m_RefVol8;
            break;
            case (int)PCH_INFORMATION.PCH_IO:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VCCIO1, 0) != "")
                    {
                        // DDRRef9 has the Vol3 layout, so byte 0 is index 35 (95000).
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                         if (ts == 0x80)
                             ts = 0;                        
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];                         
                    }
                    retVal = m_RefVol9;
            break;
            case (int)PCH_INFORMATION.PCH_INIT:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_SADDR, 0) != "")
                    {
                        // DDRRef10 starts with bytes 138 down to 129 (320000 to 329000). Byte 0 is
                        // therefore index 10 (330000), and 0x80 also lands there.
                        ts = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (ts == 0x80)
                            ts = 0;                        
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(ts);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];                                                
                    }
                    retVal = m_RefVol10;
            break;

            case (int)CPU_INFORMATION.RING_OFFSET:

                    if (bHWAction &&
                        SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET1,0) != ""
                       )
                    {
                        // Each offset item asks getVolOffset for a numbered slot. In order, RING,
                        // MAIN_POWER, PLL_OC, PLL, GT and DDR_VREF use 0, 2, 1, 3, 4 and 5.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset lists hold multiples of 100 from 0 to 99000. A returned offset of
                        // 2500 gives pos1 25; a value that is not a multiple of 100, or is outside
                        // that range, gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    retVal = m_VolOffset1;
            break;

            case (int)CPU_INFORMATION.MAIN_POWER_OFFSET:

                    if (bHWAction &&
                        SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET2, 0) != ""
                       )
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    retVal = m_VolOffset2;
            break;

            case (int)CPU2_INFORMATION.CPU_PLL_OC_OFFSET:

                    if (bHWAction &&
                        SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET3, 0) != ""
                       )
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    retVal = m_VolOffset3;
            break;

            case (int)CPU2_INFORMATION.CPU_PLL_OFFSET:

                    if (bHWAction &&
                        SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET4,0) != ""
                       )
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    retVal = m_VolOffset4;
            break;

            case (int)CPU2_INFORMATION.CPU_GT_OFFSET:

                    if (bHWAction &&
                        SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET5, 0) != ""
                       )
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    retVal = m_VolOffset5;
            break;

            case (int)MEMORY_INFORMATION.MEM_DDR_VREF_OFFSET:

                    if (bHWAction &&
                        SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET6, 0) != ""
                       )
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    retVal = m_VolOffset6;
            break;

            case (int)HARDWAREMONITOR.CPU_COREVOLTAGE_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL_SENSOR,0) != "")
                    {
                         // A single sensor read with no retry. The raw value passes through the
                         // ×100 here and the division by 100000 at the end, so a reading r comes
                         // back as r / 1000.
                         m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);                        
                    }
                    retVal = m_HWVol1 * 100.0f; // 1V = 100.0f
            break;

            case (int)HARDWAREMONITOR.DRAM_VOLTAGE_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_VOL_SENSOR,0) != "")
                    {
                        // The loop tries up to seven reads (p = 0 to 6) and stops at the first
                        // positive value. If all seven reads give zero or less, the last one is
                        // kept.
                        for (int p = 0; p <= 6; p++)
                        {
                            // This sensor's reading is doubled before caching. A raw 0.6 is stored
                            // as 1.2, and 1.2 × 100 / 100000 = 0.0012 is returned.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0f;
                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    retVal = m_HWVol2 * 100.0f; // 1V = 100.0f
            break;

            case (int)HARDWAREMONITOR.CPU_CPU_SOC_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SOC_SENSOR,0) != "")
                    {
                        for (int p = 0; p <= 6; p++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    retVal = m_HWVol3 * 100.0f;
            break;

            case (int)HARDWAREMONITOR.SA_VOLTAGE_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_SA_SENSOR,0) != "")
                    {
                        for (int p = 0; p <= 6; p++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    retVal = m_HWVol4 * 100.0f;
            break;

            case (int)HARDWAREMONITOR.CPU_GT_SENSOR_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_GT_SENSOR,0) != "")
                    {
                        for (int p = 0; p <= 6; p++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    retVal = m_HWVol5 * 100.0f;
            break; 

            case (int)HARDWAREMONITOR.PCH_VOLTAGE_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_SENSOR,0) != "")
                    {
                        for (int p = 0; p <= 6; p++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol6 > 0)
                                break;
                        }
                        
                    }
                    retVal = m_HWVol6 * 100.0f;
            break;

            case (int)HARDWAREMONITOR.DRAM_VTT_HW:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MEM_VTT_SENSOR,0) != "")
                    {
                        for (int p = 0; p <= 6; p++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    retVal = m_HWVol7 * 100.0f; // 1V = 100.0f
            break;           
            }
            // Every case goes through this division, including the ring ratio position and the
            // sensor values already multiplied by 100.
            float q = retVal / (float)100000.0f;
            return q;
        }

        /// <summary>
        /// Returns the list index of an item's default setting as a double. It returns -1 when the
        /// default is not in the list or the Vol value has no case. The index uses the same
        /// positions as setVol and pos1.
        /// </summary>
        override public double getVolDefault(int Vol)
        {
            double retVal = -1;
            int n1 = 0, n2 = 0;        	
            switch(Vol)
            {
            case (int)CPU_INFORMATION.CPU_RINGVOLTAGE:
                retVal = 0;
                break;
            case (int)CPU_INFORMATION.CPU_RATIO: 
                   	// Only the first ratio from getCPUMaxMinNonTurboRatio is used; it is cast to
                   	// float to match the Multiplier entries.
                   	Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref n1, ref n2);
                   	retVal = vt.Multiplier.IndexOf((float)n1);
            		break;

            case (int)MEMORY_INFORMATION.MEM_CONTROLLER_FREQ:
            		// SystemInfor always gives "1" for GPURATIO in this class, so the memory read
            		// below runs on every call. The value read is looked up as it is in GPURatio.
            		if (SystemInfor((int)SYSTEMINFOR.GPURATIO, 0) != "")
            		{
            			n1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                    	retVal = Convert.ToDouble(vt.GPURatio.IndexOf(n1));
            		}
           		 break;

            case (int)TWEAK_ITEMS.CPUCore:
                // buildVolTable1 puts -1 at index 0. Whenever that sentinel is present, the
                // default becomes -1 and the result is 0. Without the sentinel, 120000 would be
                // looked up instead.
                long defVol1 = 120000L;
                if(vt.Vol1[0]<0)
                    defVol1 = -1L;
                retVal = vt.Vol1.IndexOf(defVol1);
           		break;

            case (int)CPU2_INFORMATION.CPU_SAVOLTAGE:
                // 128 is the Vol2 byte for 105000, at index 45. It is the same entry a raw read of
                // 0 maps to in getVol.
                retVal = vt.Vol2ToSMBVal.IndexOf(128);
                break;

            case (int)CPU2_INFORMATION.CPU_IOVOLTAGE:
                retVal = vt.Vol3ToSMBVal.IndexOf(0);
                break;

            case (int)CPU2_INFORMATION.CPU_PLL_OC:
                retVal = vt.Vol4ToSMBVal.IndexOf(0);
                break;

            case (int)CPU2_INFORMATION.CPU_PLL:
                retVal = vt.Vol5ToSMBVal.IndexOf(0);
                break;

            case (int)CPU2_INFORMATION.CPU_GT:
                // The GT default depends on MOTHERBOARD_VARIABLE.bNewCPU: 130000 is index 70 and
                // 120000 is index 60 in Vol6.
                retVal = vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000L : 120000L);
                break;

            case (int)MEMORY_INFORMATION.MEM_DDR_VREF:
                retVal = vt.DDRRefToSMBVal.IndexOf(0);
                break;

            case (int)MEMORY_INFORMATION.MEM_VREFCA_AB:
                // Both VREFCA items default to the position of byte 128 in the shared
                // DDRRef2ToSMBVal list. With lower = 60000 in buildRefVolTable2, that is index 96.
                retVal = vt.DDRRef2ToSMBVal.IndexOf(128);
                break;
            case (int)MEMORY_INFORMATION.MEM_VREFCA_BA:
                retVal = vt.DDRRef2ToSMBVal.IndexOf(128);
                break;

            case (int)MEMORY_INFORMATION.MEM_SADDDR:
                retVal = vt.DDRRef4ToSMBVal.IndexOf(0);
                break;
            case (int)MEMORY_INFORMATION.MEM_GTDDR:
                // As for the core voltage, the -1 sentinel at DDRRef5[0] turns the default into
                // -1, so the result is index 0.
                long defGTVol = 100000L;
                if(vt.DDRRef5[0]<0)
                    defGTVol = -1L;
                retVal = vt.DDRRef5.IndexOf(defGTVol);
                break;
            case (int)MEMORY_INFORMATION.MEM_ODP_VDDQ:
                retVal = vt.DDRRef6ToSMBVal.IndexOf(0);
                break;
            case (int)MEMORY_INFORMATION.MEM_ODP_VTT:
                retVal = vt.DDRRef7ToSMBVal.IndexOf(128);
                break;

            case (int)PCH_INFORMATION.PCH_VCC:
                retVal = vt.DDRRef8ToSMBVal.IndexOf(0);
                break;
            case (int)PCH_INFORMATION.PCH_IO:
                retVal = vt.DDRRef9ToSMBVal.IndexOf(0);
                break;
            case (int)PCH_INFORMATION.PCH_INIT:
                retVal = vt.DDRRef10ToSMBVal.IndexOf(0);                
                break;

            case (int)CPU_INFORMATION.RING_OFFSET:
            case (int)CPU_INFORMATION.MAIN_POWER_OFFSET:
            case (int)CPU2_INFORMATION.CPU_PLL_OC_OFFSET:
            case (int)CPU2_INFORMATION.CPU_PLL_OFFSET:
            case (int)CPU2_INFORMATION.CPU_GT_OFFSET:
            case (int)MEMORY_INFORMATION.MEM_DDR_VREF_OFFSET:
                // All six offset items take their default from VolOffset2, where 0 is index 0.
                // That list must have been built for the result to be 0 rather than -1.
                retVal = vt.VolOffset2.IndexOf(0);
                break;
 
            }            
            return retVal;
        }

        /// <summary>
        /// Returns true when the value at pos for the item is at or above its _Upper threshold, or
        /// outside the FSB bounds. Item types with no case, such as PCH_IO and PCH_INIT, return
        /// false. pos must be a valid index into the list being checked.
        /// </summary>
        override public bool IsWarningLevel(int pos,int Vtype)
        {
        	bool m=false;

            switch (Vtype)
            {
                case (int)CPU_INFORMATION.FSB:
                     if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper ||
                         vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        m= true;
                    break;
                case (int)TWEAK_ITEMS.CPUCore:
                    // With Vol1 as built, positions 153 (136000) and above are flagged.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper )
                        m= true;
                    break;
                case (int)CPU2_INFORMATION.CPU_SAVOLTAGE:
                    // Returning early gives the same result as setting m; here positions 61
                    // (121000) and above in Vol2 are flagged.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper )
                        return true;
                    break;
                case (int)CPU2_INFORMATION.CPU_IOVOLTAGE:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper )
                        m= true;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OC:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper )
                        m= true;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper )
                        m= true;
                    break;
                case (int)CPU2_INFORMATION.CPU_GT:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_DDR_VREF:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_AB:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_BA:
                    // VREFCA_BA is checked against the DDRRef2 list with its own threshold. With
                    // both thresholds at 81000, the two VREFCA items flag the same positions.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_SADDDR:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_GTDDR:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_ODP_VDDQ:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper )
                        m= true;
                    break;
                case (int)MEMORY_INFORMATION.MEM_ODP_VTT:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper )
                        m= true;
                    break;
                case (int)PCH_INFORMATION.PCH_VCC:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper )
                        m= true;
                    break;
                // RING_OFFSET and MAIN_POWER_OFFSET both test VolOffset2 against 5000, so
                // positions 50 and up are flagged.
                case (int)CPU_INFORMATION.RING_OFFSET:
                case (int)CPU_INFORMATION.MAIN_POWER_OFFSET:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        m= true;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OC_OFFSET:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        m= true;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OFFSET:
                case (int)CPU2_INFORMATION.CPU_GT_OFFSET:
                case (int)MEMORY_INFORMATION.MEM_DDR_VREF_OFFSET:
                     // These three offsets share VolOffset4 and the 20000 limit, so positions 200
                     // and above are flagged.
                     if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        m= true;
                    break;
            }
            return m;
        }

        /// <summary>
        /// Sets the position range that counts as normal for an item: minIndex is 0 (or the FSB
        /// lower bound's index) and maxIndex is the list entry chosen for the item's _Upper
        /// threshold. Item types with no case leave both ref arguments as passed in.
        /// </summary>
        override public void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string t;
            int m = 0, n=0, i=0, j=0, k=0;

            switch (Vtype)
            {
                case (int)CPU_INFORMATION.FSB:
                    // IndexOf runs twice in each expression. A bound that is missing from the FSB
                    // list widens the range to the list's first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : (int)0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)TWEAK_ITEMS.CPUCore:
                    // The entry with the smallest GetVoltageDiscount against 136000 is found, then
                    // converted to string, to double and back to int. Whole values such as 136000
                    // come through unchanged, and IndexOf then finds position 153.
                    t = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    m = (int)Convert.ToDouble(t);
                    // If the chosen value cannot be found again, maxIndex falls to 0. That leaves
                    // a range of one position.
                    if (vt.Vol1.IndexOf(m) > -1)
                        maxIndex = vt.Vol1.IndexOf(m);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)CPU2_INFORMATION.CPU_SAVOLTAGE:
                    // Vol2 threshold 121000 corresponds to index 61 (45 entries below 105000, then
                    // 16 steps of 1000).
                    n = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(n) > -1)
                        maxIndex = vt.Vol2.IndexOf(n);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)CPU2_INFORMATION.CPU_IOVOLTAGE:
                    m = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(m) > -1)
                        maxIndex = vt.Vol3.IndexOf(m);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OC:
                    m = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(m) > -1)
                        maxIndex = vt.Vol4.IndexOf(m);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL:
                    i = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(i) > -1)
                        maxIndex = vt.Vol5.IndexOf(i);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)CPU2_INFORMATION.CPU_GT:
                    // Vol6 threshold 146000 corresponds to index 86: 60 lower entries, then 26
                    // steps of 1000 from 120000.
                    i = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(i) > -1)
                        maxIndex = vt.Vol6.IndexOf(i);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MEMORY_INFORMATION.MEM_DDR_VREF:
                    m = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(m) > -1)
                        maxIndex = vt.DDRRef.IndexOf(m);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_AB:
                    n = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(n) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(n);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_BA:
                    n = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(n) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(n);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MEMORY_INFORMATION.MEM_SADDDR:
                    n = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(n) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(n);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MEMORY_INFORMATION.MEM_GTDDR:
                    j = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(j) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(j);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MEMORY_INFORMATION.MEM_ODP_VDDQ:
                    i = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(i);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)MEMORY_INFORMATION.MEM_ODP_VTT:
                    k = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(k) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(k);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)PCH_INFORMATION.PCH_VCC:
                    i = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(i);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)CPU_INFORMATION.RING_OFFSET:
                case (int)CPU_INFORMATION.MAIN_POWER_OFFSET:
                    // Unlike the voltage cases, a missing match here sets maxIndex to the last
                    // index, not 0. For 5000 the expected position is 50.
                    k = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(k) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(k);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)CPU2_INFORMATION.CPU_PLL_OC_OFFSET:
                    k = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(k) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(k);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OFFSET:
                case (int)CPU2_INFORMATION.CPU_GT_OFFSET:
                case (int)MEMORY_INFORMATION.MEM_DDR_VREF_OFFSET:
                    k = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(k) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(k);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a -1 sentinel followed by 60000 to 152000 in steps of 500: 186 entries,
        /// index i holding 60000 + 500 × (i - 1). The CPU core voltage has no byte list, because
        /// setVol passes the value itself to setVol1 and setRingVol.
        /// </summary>
        private void buildVolTable1()
        {
            long lower = 60000L; long upper = 152000L; long i = 0; int counter = 0;
            vt.Vol1.Add(-1);            

            // The loop ends only when i equals upper exactly. upper - lower must therefore be a
            // multiple of 500, which holds for 152000 - 60000 = 92000.
            do
            {
                i = lower + 500L * counter;
                vt.Vol1.Add(i);
                ++counter;
            }
            while (upper != i);
        }

        /// <summary>
        /// Builds 141 entries in two segments. Bytes 45 down to 1 give 60000 to 104000. Bytes 128
        /// to 223 give 105000 to 200000. Both segments rise by 1000 per entry, so values increase
        /// with the index even though the byte order does not.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // 43 - 87 is -44, so the term is (i - 45) × 44000 / -44 = (45 - i) × 1000. For
                // example, i = 30 gives 60000 + 15000 = 75000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / (43 - 87)));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The divisor 223 - 128 = 95 makes the step exactly 1000. i = 140 gives 105000 +
                // 12 × 1000 = 117000.
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / (223 - 128)));
            }
        }

        /// <summary>
        /// Bytes 163 down to 129 give 60000 to 94000 (35 entries), then bytes 0 to 105 give 95000
        /// to 200000 (106 entries). The step is 1000 in both, since 34000 / 34 and 105000 / 105
        /// divide exactly.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (129 - 163)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000 (40 entries), then bytes 0 to 100 give 100000
        /// to 200000 (101 entries).
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Bytes 188 down to 129 give 60000 to 119000 (60 entries), then bytes 0 to 30 give 120000
        /// to 150000 (31 entries).
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / (129 - 188)));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 30000 / 30));
            }
        }

        /// <summary>
        /// Same lower segment as buildVolTable5, but the upper segment runs bytes 0 to 100, giving
        /// 120000 to 220000. Index 60 is byte 0 and index 70 is byte 10 (130000).
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000 / (129 - 188)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// All six offset builders create 991 entries whose byte list is the index itself and whose
        /// value is index × 100 (0 to 99000).
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }

        /// <summary>
        /// Fills the list for one item when called with that item's enum value. Voltage lists are
        /// built only when SystemInfor gives a non-empty label for the item. Apart from
        /// buildRefVolTable2, the builders append without clearing, so calling a case twice doubles
        /// its list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch(Vol)
            {
              case (int)MEMORY_INFORMATION.MEM_CONTROLLER_FREQ:
                     // The ratio lists are guarded by Count == 0, so repeat calls leave them
                     // alone. The FSB case below has no such guard.
                     if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                     break;
            case (int)SYSTEMINFOR.RINGVOL:
                if( vt.RingRatio.Count ==0)
                    this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                break;

            case (int)CPU_INFORMATION.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
            break;

            case (int)CPU_INFORMATION.FSB:
                // BuildFSBTable is handed vt.FSB by ref on every call, with no check for an
                // existing list.
                this.CPU.BuildFSBTable(ref vt.FSB);
                break;

            case (int)SYSTEMINFOR.CPU_VOL:
                // The gate here matches the one getVol and setVol use for the same item. A list
                // exists exactly when the hardware path for it is enabled.
                if ( SystemInfor((int)SYSTEMINFOR.CPU_VOL,0)!="")
                    buildVolTable1();
                break;

            case (int)SYSTEMINFOR.CPU_SAVOL:
                  if ( SystemInfor((int)SYSTEMINFOR.CPU_SAVOL,0)!="")      
                        buildVolTable2();
                break;

            case (int)SYSTEMINFOR.CPU_IOVOL:
                 if ( SystemInfor((int)SYSTEMINFOR.CPU_IOVOL,0)!="")                   
                    buildVolTable3();
                break;

            case (int)SYSTEMINFOR.CPU_PLLVOL:
                if ( SystemInfor((int)SYSTEMINFOR.CPU_PLLVOL,0)!="")                   
                    buildVolTable4();
                break;

            case (int)SYSTEMINFOR.CPU_PLL:
                 if ( SystemInfor((int)SYSTEMINFOR.CPU_PLL,0)!="")                   
                    buildVolTable5();
                break;

            case (int)SYSTEMINFOR.CPU_GT:
                 if ( SystemInfor((int)SYSTEMINFOR.CPU_GT,0)!="")                   
                    buildVolTable6();
                break;

            case (int)SYSTEMINFOR.MEM_VREFDQ_AB:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VREFDQ_AB,0)!="")                   
                    buildRefVolTable();
                break;

            case (int)SYSTEMINFOR.MEM_VREFCA_AB:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VREFCA_AB,0)!="")                   
                    buildRefVolTable2();
                break;

            case (int)SYSTEMINFOR.MEM_VREFCA_BA:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VREFCA_BA,0)!="")                   
                    buildRefVolTable3();
                break;

            case (int)SYSTEMINFOR.MEM_SA_DDR:
               if ( SystemInfor((int)SYSTEMINFOR.MEM_SA_DDR,0)!="")                   
                    buildRefVolTable4();
                break;

            case (int)SYSTEMINFOR.MEM_GTDDR:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_GTDDR,0)!="")                   
                    buildRefVolTable5();
                break;

            case (int)SYSTEMINFOR.ODP:
                if ( SystemInfor((int)SYSTEMINFOR.ODP,0)!="")                   
                    buildRefVolTable6();
                break;

           case (int)SYSTEMINFOR.MEM_VTT:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VTT,0)!="")
                    buildRefVolTable7();
               break;

            case (int)SYSTEMINFOR.PCH_VCCIO:
                if ( SystemInfor((int)SYSTEMINFOR.PCH_VCCIO,0)!="")                   
                        buildRefVolTable8();
                break;

            case (int)SYSTEMINFOR.PCH_VCCIO1:
                if ( SystemInfor((int)SYSTEMINFOR.PCH_VCCIO1,0)!="")                   
                        buildRefVolTable9();
                break;

            case (int)SYSTEMINFOR.MEM_SADDR:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_SADDR,0)!="")                   
                        buildRefVolTable10();
                break;

            case (int)SYSTEMINFOR.MEM_VOL_OFFSET1:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET1,0)!="")                   
                    buildVolOffsetTable1();
                break;
            case (int)SYSTEMINFOR.MEM_VOL_OFFSET2:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET2,0)!="")                   
                    buildVolOffsetTable2();
                break;
            case (int)SYSTEMINFOR.MEM_VOL_OFFSET3:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET3,0)!="")                   
                        buildVolOffsetTable3();
                break;
            case (int)SYSTEMINFOR.MEM_VOL_OFFSET4:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET4,0)!="")                   
                    buildVolOffsetTable4();
                break;

            case (int)SYSTEMINFOR.MEM_VOL_OFFSET5:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET5,0)!="")                   
                    buildVolOffsetTable5();
                break;
            case (int)SYSTEMINFOR.MEM_VOL_OFFSET6:
                if ( SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET6,0)!="")                   
                    buildVolOffsetTable6();
                break;

                case (int)FANCONTROL.FAN_QUIET_THRESHOLD:
                     string v;
                    // Adds 50 labels, "100 rpm" through "5000 rpm", in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        v = (i * 100).ToString()+" rpm";
                        csFanThreshold.Add(v);
                    }
                    break;

                // Both CPU fan values append the same four percentages to csFanCtl, so building
                // both cases leaves eight entries.
                case (int)FANCONTROL.CPU_FAN1:    
                case (int)FANCONTROL.CPU_FAN2:    
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                 break;
                
            }
        }

        /// <summary>
        /// Bytes 254 down to 129 give 124000 to 249000 (126 entries), then bytes 0 to 127 give
        /// 250000 to 377000 (128 entries). This list includes no byte 128; getVol folds a read of
        /// 0x80 onto byte 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / (129 - 254)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds the shared DDRRef2 lists from the current CPU_GT setting. The lower segment runs
        /// from 12000 up to half the Vol6 value minus 500, in 500 steps. The upper segment runs
        /// from half the Vol6 value up to 123500, with bytes starting at 128.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;

            // This performs a live ByteRead of the CPU_GT port, refreshes m_Vol6 and returns the
            // matching Vol6 position in pos. That position is -1 when the byte is not found.
            getVol((int)CPU2_INFORMATION.CPU_GT, ref pos, true);

            // C# has no octal literals, so 060000 is 60000 and 01 below is 1. A Vol6 value of
            // 120000 (index 60) and a failed read therefore both give lower = 60000.
            long lower = pos >= 0 ?
                        vt.Vol6[pos] / 2 :
                        (long)060000;

            long p1 = (long)01;
            long p2 = lower - 500;
            long m1 = (long)128;

            long p3 = lower;




            // Clearing first means a second call rebuilds the lists from the newest Vol6 reading
            // rather than appending to the old ones.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With lower = 60000, p2 = 59500 and intI = (59500 - 12000) / 500 + 1 = 96. The loop
            // then adds bytes 96 down to 1 with values 12000 + (96 - i) × 500, running from 12000
            // to 59500.
            int intI = (int)((p2 - 12000) / 500) + 1;
            int intJ = intI;
            for (int i = intJ; i >= p1; i--)
            {
                // Bytes above 127 are capped at 127, so a large lower value gives several entries
                // with byte 127.
                vt.DDRRef2ToSMBVal.Add(i>127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - intI) * (p2 - 12000) / (p1 - intI)));
            }

            // With lower = 60000, intK = (123500 - 60000) / 500 + 128 = 255. The loop adds i from
            // 128 to 255 with values 60000 + (i - 128) × 500, ending at 123500.
            int intK = (int)((123500 - p3) / 500) + (int)m1;
            intJ = (int)m1;
            for (int i = intJ; i <= intK; i++)
            {
                // The cap at 254 means i = 255 is stored as byte 254, so in the worked case the
                // last two entries share byte 254. IndexOf on that byte finds the earlier one.
                vt.DDRRef2ToSMBVal.Add(i>254 ? 254: i);
                vt.DDRRef2.Add(p3 + Math.Abs((i - m1) * (123500 - p3) / ((intK - m1))));
            }

        }

        /// <summary>
        /// Fills the DDRRef3 lists with the same shape the worked case of buildRefVolTable2
        /// produces. Bytes 96 down to 1 give 12000 to 59500, and bytes 128 to 255 give 60000 to
        /// 123500, in 500 steps.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (1 - 96)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / (255 - 128)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: 40 entries from 60000 to 99000, then 101 entries from
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1: a -1 sentinel at index 0, then 60000 to 152000 in steps
        /// of 500. setVol passes the value to setGTVol, so no byte list is kept.
        /// </summary>
        private void buildRefVolTable5()
        {
            long lower = 60000L; long upper = 152000L; long i = 0; int counter = 0; 
            vt.DDRRef5.Add(-1);
            do
            {
                i = lower + 500L * counter;
                vt.DDRRef5.Add(i);
                ++counter;
            }
            while (upper != i);
        }

        /// <summary>
        /// Same layout as buildVolTable4; byte 0 lands at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout and arithmetic as buildVolTable2, so byte 128 is index 45 with value 105000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 45) * 44000 / (43 - 87)));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * 95000 / (223 - 128)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4; byte 0 lands at index 40 (100000).
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3; byte 0 lands at index 35 (95000).
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000 / (129 - 163)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Bytes 138 down to 129 give 320000 to 329000 (10 entries), then bytes 0 to 80 give 330000
        /// to 410000 (81 entries). Both steps are 1000.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * 9000 / (129 - 138)));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Applies the list entry at pos for one item. pos is an index into the item's vt list, as
        /// reported by getVol or getVolDefault. Nothing is written when SystemInfor hides the item,
        /// except for the GPIO call that precedes the memory reference writes.
        /// </summary>
        override public void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)CPU_INFORMATION.CPU_RINGVOLTAGE:
                     if (SystemInfor((int)SYSTEMINFOR.RINGVOL,0) != "")
                           setRingMutilper( vt.RingRatio[pos] ) ;
                break;

                case (int)TWEAK_ITEMS.CPUCore:
                     if (SystemInfor((int)SYSTEMINFOR.CPU_VOL,0) != "")
                        {
                            // The same core value goes to both setVol1 and setRingVol. The INI
                            // flag written next makes later getVol calls use getVCoreOffset
                            // instead of the GetBIOS value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    break;
                case (int)CPU2_INFORMATION.CPU_SAVOLTAGE:
                     // Here 0 is written as 0x80, the reverse of the other items. getVol maps a
                     // raw 0 back to 0x80, so positions read back unchanged.
                     if (SystemInfor((int)SYSTEMINFOR.CPU_SAVOL,0) != "")                   
                         Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_IOVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IOVOL,0) != "" )
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OC:
                     if (SystemInfor((int)SYSTEMINFOR.CPU_PLLVOL,0) != "" )                   
                         Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL:
                   if (SystemInfor((int)SYSTEMINFOR.CPU_PLL,0) != "" )
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_GT:
                      if (SystemInfor((int)SYSTEMINFOR.CPU_GT,0) != "")
                      {
                           int n = 0;

                           // n starts as the current table position read back from the chip. It is
                           // -1 when the byte read is not in Vol6ToSMBVal, and pos is then written
                           // directly.
                           getVol((int)CPU2_INFORMATION.CPU_GT, ref n, true);
                           if (n < 0) n = pos;

                           // The chip is moved toward pos at most five positions per write rather
                           // than in one jump. For example, from n = 60 to pos = 72 it writes the
                           // bytes for positions 65, 70 and 72 (bytes 5, 10, 12). Going down from
                           // 72 to 60 writes 67, 62 and 60.
                           if (pos >= n)
                           {
                               while (true)
                               {
                                   // When pos is within five positions of n, n becomes pos, and
                                   // the loop writes once more and stops. If n was replaced by pos
                                   // above, this gives a single write.
                                   n = pos > n + 5 ? n + 5 : pos;
                                   Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[n] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[n]);
                                   if (pos == n)
                                       break;
                               }
                           }
                           else
                           {
                               while (true)
                               {
                                   n = pos < n - 5 ? n - 5 : pos;
                                   Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[n] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[n]);
                                   if (pos == n)
                                       break;
                               }
                           }
                       }
                    break;
                case (int)MEMORY_INFORMATION.MEM_DDR_VREF:
                    // The GPIO output is set before the SystemInfor check, so it runs even when
                    // the item is hidden. Its arguments are passed as they stand.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VREFDQ_AB,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]==0x80?0x00:vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_AB:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VREFCA_AB,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_BA:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VREFCA_BA,0) != "" )
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MEMORY_INFORMATION.MEM_SADDDR:
                      if (SystemInfor((int)SYSTEMINFOR.MEM_SA_DDR,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)MEMORY_INFORMATION.MEM_GTDDR:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_GTDDR,0) != "")
                    {
                        // The value, not a byte, goes to setGTVol. The INI flag then makes getVol
                        // use getGTOffset instead of GetBIOS for this item.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)MEMORY_INFORMATION.MEM_ODP_VDDQ:
                     if (SystemInfor((int)SYSTEMINFOR.ODP,0) != "" )                   
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)MEMORY_INFORMATION.MEM_ODP_VTT:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VTT,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)PCH_INFORMATION.PCH_VCC:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VCCIO,0) != "")                   
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)PCH_INFORMATION.PCH_IO:
                   if (SystemInfor((int)SYSTEMINFOR.PCH_VCCIO1,0) != "" )
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)PCH_INFORMATION.PCH_INIT:
                     if (SystemInfor((int)SYSTEMINFOR.MEM_SADDR,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)CPU_INFORMATION.RING_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET1,0) != "")                   
                        setVolOffset((int)VOLTAGE_OFFSET.RING, (int)vt.VolOffset1[pos]);
                    break;
                case (int)CPU_INFORMATION.MAIN_POWER_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET2,0) != "")                   
                        setVolOffset((int)VOLTAGE_OFFSET.MAIN, (int)vt.VolOffset2[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OC_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET3,0) != "")                   
                        setVolOffset((int)VOLTAGE_OFFSET.PLL, (int)vt.VolOffset3[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OFFSET:
                     if (SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET4,0) != "" )                   
                     setVolOffset((int)VOLTAGE_OFFSET.PLL_OC, (int)vt.VolOffset4[pos]);
                    break;
                case (int)CPU2_INFORMATION.CPU_GT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET5,0) != "")
                        setVolOffset((int)VOLTAGE_OFFSET.GT, (int)vt.VolOffset5[pos]);
                    break;
                case (int)MEMORY_INFORMATION.MEM_DDR_VREF_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEM_VOL_OFFSET6,0) != "" )                   
                        setVolOffset((int)VOLTAGE_OFFSET.DDR_VREF, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for an item; an empty string means the item is off. The rest of
        /// the class treats an empty string as the gate for building lists, reading hardware and
        /// writing. Values that have no case return an empty string.
        /// </summary>
        override public string SystemInfor(int info, int index = 0)
        {
            string retVal = "";
            byte b;            

            switch (info)
            {
                case (int)SYSTEMINFOR.CHIPERMANUFACTURE:
                    retVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET:
                    retVal = sMB;
                    break;

                case (int)SYSTEMINFOR.NORTH_BRIDGE_MANUFACTURER:
                    retVal = "Intel";
                    break;

                case (int)SYSTEMINFOR.NORTH_BRIDGE_SKU:
                    retVal = sMB;
                    break;
                case (int)SYSTEMINFOR.SUPERIO:
                    retVal = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.EMBEDDED_CONTROLLER:
                    retVal = this.GetSuperIO ();
                    break;

                case (int)SYSTEMINFOR.RINGVOL: // for Ring Ratio
                    // The ring ratio item depends on a live call: it is hidden whenever
                    // CPU.LockMailBox() returns true.
                    retVal = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                     retVal = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    retVal ="1" ;
                    break;
                case (int)SYSTEMINFOR.BIDIRECTIONALLYCAP:
                    retVal ="1" ;
                    break;
                case (int)SYSTEMINFOR.CPU_FSB:
                    // Several items depend on whether sMB contains "Z3". For such an sMB, FSB,
                    // CPU_VOL, MEM_GTDDR and TUNING_VOLTAGE2 become non-empty, which also enables
                    // their lists and hardware paths.
                    retVal = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                    retVal = "1";
                    break;

                case (int)SYSTEMINFOR.DRAM_FREQUENCY_TABLE:
                    retVal = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                      retVal = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_SAVOL:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_IOVOL:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_PLLVOL:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_PLL:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_GT:
                    // The CPU_GT item is enabled with this label, so the Vol6 list is built and
                    // the VOL6 port is read and written for it.
                    retVal = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.MEM_VREF_DDR:
                    retVal = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.MEM_VREFDQ_AB:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_VREFCA_AB:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.MEM_VREFCA_BA:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_SA_DDR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_GTDDR:
                    retVal = sMB.Contains("Z3")?"GT voltage":"";
                    break;

                case (int)SYSTEMINFOR.ODP:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_VTT:
                    // MEM_VTT is enabled under this label, which builds DDRRef7 and enables the
                    // REFVOL7 port in getVol and setVol.
                    retVal = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.PCH_VCCIO:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.PCH_VCCIO1:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_SADDR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_VOL_OFFSET1:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.MEM_VOL_OFFSET2:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.MEM_VOL_OFFSET3:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.MEM_VOL_OFFSET4:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_VOL_OFFSET5:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.MEM_VOL_OFFSET6:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_SENSOR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_VOL_SENSOR:
                    // The DRAM sensor is enabled, so getVol reads hw_GetnVolt(141) for
                    // DRAM_VOLTAGE_HW.
                    retVal = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_SOC_SENSOR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_SA_SENSOR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_GT_SENSOR:
                    // The CPU_GT_SENSOR item is enabled with this label, so getVol reads
                    // hw_GetnVolt(140) for CPU_GT_SENSOR_HW.
                    retVal = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE_SENSOR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.MEM_VTT_SENSOR:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN:
                    retVal = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN:
                    retVal = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    retVal = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.CPU_MONITORING_ASSETS:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.TUNING_VOLTAGE1:
                          retVal ="1";
                    break;
                case (int)SYSTEMINFOR.TUNING_VOLTAGE2:
                    retVal = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.GAMING_MODE:
                    retVal = "";
                    break;
                case (int)SYSTEMINFOR.CPU_BRAND:
                    retVal = "CPU";
                    break;

                case (int)SYSTEMINFOR.CPU_PACKAGE:
                    retVal = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_BRAND:
                    retVal = "System";
                    break;
                case (int)SYSTEMINFOR.AUDIO_CONTROLLER:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.AUDIO_CHIPSET:
                    retVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.AUDIO_FREQ:
                    retVal = "";
                    break;

                case (int)SYSTEMINFOR.NETWORK_CHIPSET:
                    retVal = "Realtek";
                    break;

                case (int)SYSTEMINFOR.VRM_Freq_Study:
                    retVal = "1";
                    break;
                    
                case (int)SYSTEMINFOR.NEW_BIOS:
                	// The result must fit in a byte for Convert.ToByte. Shifting right by 7 leaves
                	// just the top bit, so 0x80 or more gives "1" and anything below gives "".
                	b=Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                	retVal = (b  >> 7) == 1 ? "1":"";
                break;
                
                case (int)SYSTEMINFOR.NEW_FLAG:
		                	b=Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
		                	// Masking with 64 keeps bit 6 only, and the shift turns it into 1 or
		                	// 0. For example, 0x47 gives "1" and 0x07 gives "".
		                	b &= 64;
		                	retVal = (b  >> 6) == 1 ? "1":"";
                break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the display text for an item: a resource string looked up through
        /// Application.Current.FindResource, a fixed string, or an empty string. The checks mirror
        /// SystemInfor (LockMailBox for the ring ratio, "Z3" in sMB for the core and GT voltages).
        /// </summary>
        override public string OC_HW_Item(int info)
        {
            string retVal = "";
            
            switch (info)
            {
                case (int)CPU_INFORMATION.CPU_RINGVOLTAGE:
                          // FindResource throws when the key is missing, so each key named here
                          // must exist in the application resources.
                          retVal = CPU.LockMailBox()?"":(string)Application.Current.FindResource("m_Ringratio");
                    break;                
                 case (int)TWEAK_ITEMS.CPUCore:
                    retVal = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "" ;
                    break;
                case (int)CPU2_INFORMATION.CPU_SAVOLTAGE:
                    retVal = "";
                    break;

                case (int)CPU2_INFORMATION.CPU_IOVOLTAGE:
                    retVal = "";
                    break;

                case (int)CPU2_INFORMATION.CPU_PLL_OC:
                    retVal = "";
                    break;

                case (int)CPU2_INFORMATION.CPU_PLL:
                    retVal = "";
                    break;

                case (int)CPU2_INFORMATION.CPU_GT:
                    retVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                // This label is a SYSTEMINFOR value rather than one of this class's enums; the
                // compiler only accepts it while it differs from every other case label in the
                // switch.
                case (int)SYSTEMINFOR.MEM_VREF_DDR:
                    retVal = "DDR VREF";
                    break;

                case (int)MEMORY_INFORMATION.MEM_DDR_VREF:
                    retVal = "";
                    break;

                case (int)MEMORY_INFORMATION.MEM_VREFCA_AB:
                    retVal = "";
                    break;
                case (int)MEMORY_INFORMATION.MEM_VREFCA_BA:
                    retVal = "";
                    break;

                case (int)MEMORY_INFORMATION.MEM_SADDDR:
                    retVal = "";
                    break;

                case (int)MEMORY_INFORMATION.MEM_GTDDR:
                    retVal = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;

                case (int)MEMORY_INFORMATION.MEM_ODP_VDDQ:
                    retVal = "";
                    break;

                case (int)MEMORY_INFORMATION.MEM_ODP_VTT:
                    retVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)PCH_INFORMATION.PCH_VCC:
                    retVal = "";
                    break;

                case (int)PCH_INFORMATION.PCH_IO:
                    retVal = "";
                    break;

                case (int)PCH_INFORMATION.PCH_INIT:
                    retVal = "";
                    break;

                case (int)CPU_INFORMATION.RING_OFFSET:
                    retVal = "";
                    break;
                case (int)CPU_INFORMATION.MAIN_POWER_OFFSET:
                    retVal = "";
                    break;
                case (int)CPU2_INFORMATION.CPU_PLL_OC_OFFSET:
                    retVal = "";
                    break;

                case (int)CPU2_INFORMATION.CPU_PLL_OFFSET:
                    retVal = "";
                    break;
                case (int)CPU2_INFORMATION.CPU_GT_OFFSET:
                    retVal = "";
                    break;

                case (int)MEMORY_INFORMATION.MEM_DDR_VREF_OFFSET:
                    retVal = "";
                    break;

                case (int)HARDWAREMONITOR.CPU_COREVOLTAGE_HW:
                    retVal = "";
                    break;

                case (int)HARDWAREMONITOR.DRAM_VOLTAGE_HW:
                    retVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)HARDWAREMONITOR.CPU_CPU_SOC_HW:
                    retVal = "";
                    break;

                case (int)HARDWAREMONITOR.SA_VOLTAGE_HW:

                    retVal = "";
                    break;

                case (int)HARDWAREMONITOR.CPU_GT_SENSOR_HW:
                    retVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)HARDWAREMONITOR.PCH_VOLTAGE_HW:
                    retVal = "";
                    break;

                case (int)HARDWAREMONITOR.DRAM_VTT_HW:
                    retVal = "";
                    break;

                case (int)FANCONTROL.FAN_QUIET_THRESHOLD:
                    retVal = "";
                    break;

                case (int)FANCONTROL.FAN1_MODE:
                    retVal = "";
                    break;

                case (int)FANCONTROL.FAN2_MODE:
                     retVal = "";
                    break;

                case (int)FANCONTROL.CPU_FAN1:
                    retVal = "CPU fan 1";
                    break;

                case (int)FANCONTROL.CPU_FAN2:
                    retVal = ""; 
                    break;

                 case (int)FANCONTROL.SYS_FAN1:
                    retVal = "SYS fan 1";
                     break;

                case (int)FANCONTROL.SYS_FAN2:
                    retVal = "SYS fan 2";
                     break;

                case (int)TWEAK_ITEMS.CPU_INFORMATION:
                    retVal = "CPU core";
                    break;

                case (int)PCH_INFORMATION.CPU_BRANDSTRING:
                    retVal = "CPU socket";
                    break;

                case (int)TWEAK_ITEMS.SYSTEM_INFORMATION:
                     retVal = (string)Application.Current.FindResource("m_SYS");
                    break;

                case (int)TWEAK_ITEMS.OFFSET:
                    retVal = "";
                    break;
                
                // Any item without a case, including the SYSTEMINFOR values not listed, gets an
                // empty string.
                default:
                    retVal = "";
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// The nested enums start at distinct blocks 100000 apart (11800000 to 12500000), so their
        /// members can share switch statements without clashing. A duplicate case value would not
        /// compile. These values are also what callers pass as Vol or Vtype.
        /// </summary>
        public enum HARDWAREMONITOR
        {
            CPU_COREVOLTAGE_HW = 12500000,
            DRAM_VOLTAGE_HW,
            CPU_CPU_SOC_HW,
            SA_VOLTAGE_HW,
            CPU_GT_SENSOR_HW,
            PCH_VOLTAGE_HW,
            DRAM_VTT_HW
        }
        /// <summary>
        /// These members are passed to setVolOffset to select which offset is applied; setVol picks
        /// the member for each offset item.
        /// </summary>
        public enum VOLTAGE_OFFSET
        {
            RING = 12400000,
            MAIN,
            PLL,
            PLL_OC,
            GT,
            DDR_VREF
        }
        /// <summary>
        /// CPUCore is the CPU core voltage item in getVol, setVol and the warning methods.
        /// CPU_INFORMATION, SYSTEM_INFORMATION and OFFSET appear only in OC_HW_Item here.
        /// </summary>
        public enum TWEAK_ITEMS
        {
            CPUCore = 12300000,
            CPU_INFORMATION,
            SYSTEM_INFORMATION,
            OFFSET
        }
        public enum FANCONTROL
        {
            /// <summary>
            /// FAN_QUIET_THRESHOLD and the two CPU fan members select list building in buildTable;
            /// the remaining members are used only for labels in OC_HW_Item.
            /// </summary>
            FAN_QUIET_THRESHOLD = 12200000,
            CPU_FAN1,
            CPU_FAN2,
            FAN1_MODE,
            FAN2_MODE,
            SYS_FAN1,
            SYS_FAN2
        }
        public enum CPU2_INFORMATION
        {
            /// <summary>
            /// The offset members come first in this block, so CPU_GT is 12100003, not the block
            /// start. Inserting a member shifts every later value that callers may rely on.
            /// </summary>
            CPU_PLL_OC_OFFSET = 12100000,
            CPU_PLL_OFFSET,
            CPU_GT_OFFSET,
            CPU_GT,
            CPU_SAVOLTAGE,
            CPU_IOVOLTAGE,
            CPU_PLL_OC,
            CPU_PLL
        }
        public enum CPU_INFORMATION
        {
            /// <summary>
            /// CPU_RATIO and FSB share this block with the offset items. getVolDefault uses
            /// CPU_RATIO, and IsWarningLevel and getWarningLevel use FSB.
            /// </summary>
            RING_OFFSET = 12000000,
            MAIN_POWER_OFFSET,
            CPU_RATIO,
            FSB,
            CPU_RINGVOLTAGE
        }
        public enum PCH_INFORMATION
        {
            /// <summary>
            /// PCH_VCC, PCH_IO and PCH_INIT select the REFVOL8, REFVOL9 and REFVOL10 ports and the
            /// DDRRef8 to DDRRef10 lists.
            /// </summary>
            PCH_VCC = 11900000,
            PCH_IO,
            PCH_INIT,
            CPU_BRANDSTRING
        }
        public enum MEMORY_INFORMATION
        {
            /// <summary>
            /// Members are numbered from 11800000 in declaration order, so MEM_DDR_VREF is
            /// 11800006. The order ties each name to the value its callers pass.
            /// </summary>
            MEM_SADDDR = 11800000,
            MEM_GTDDR,
            MEM_ODP_VDDQ,
            MEM_ODP_VTT,
            MEM_DDR_VREF_OFFSET,
            MEM_CONTROLLER_FREQ,
            MEM_DDR_VREF,
            MEM_VREFCA_AB,
            MEM_VREFCA_BA
        }
    }
}
